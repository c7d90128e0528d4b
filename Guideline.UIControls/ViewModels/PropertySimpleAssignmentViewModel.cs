namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// Assignment of a simple property with its range for the classification.
    /// </summary>
    public class PropertySimpleAssignmentViewModel : PropertyAssignmentViewModel
    {
        private PropertyRangeViewModel _range = new PropertyRangeViewModel();

        public PropertyRangeViewModel Range
        {
            get => _range;
            set => SetProperty(ref _range, value, nameof(Range));
        }
    }
}
