namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// Shared base for the assignments of simple and enumerated properties.
    /// </summary>
    public abstract class PropertyAssignmentViewModel : ViewModelBase
    {
        private string _id;
        private PropertyViewModel _property;

        public string ID
        {
            get => _id;
            set => SetProperty(ref _id, value, nameof(ID));
        }

        public PropertyViewModel Property
        {
            get => _property;
            set => SetProperty(ref _property, value, nameof(Property));
        }
    }
}
