/*
 * Bindable state for one enumerated property on a classification: the inherited ID and Property,
 * plus the chosen enum item and whether free text is allowed; each setter notifies only on change.
 */
namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// Assignment of an enumerated property with its selected enum item.
    /// </summary>
    public class PropertyEnumAssignmentViewModel : PropertyAssignmentViewModel
    {
        private PropertyEnumItemViewModel _selectedEnum;
        private bool _freeTextEnabled;

        public PropertyEnumItemViewModel SelectedEnum
        {
            get => _selectedEnum;
            set => SetProperty(ref _selectedEnum, value, nameof(SelectedEnum));
        }

        public bool FreeTextEnabled
        {
            get => _freeTextEnabled;
            set => SetProperty(ref _freeTextEnabled, value, nameof(FreeTextEnabled));
        }
    }
}
