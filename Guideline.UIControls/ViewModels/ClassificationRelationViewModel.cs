namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// Relation from a classification to another classification.
    /// </summary>
    public class ClassificationRelationViewModel : ViewModelBase
    {
        private ClassificationViewModel _item;

        public ClassificationViewModel Item
        {
            get => _item;
            set => SetProperty(ref _item, value, nameof(Item));
        }
    }
}
