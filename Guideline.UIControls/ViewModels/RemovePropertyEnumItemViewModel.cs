/*
 * Backs a selection for removing an enum item: it holds the very collection passed in, not a copy,
 * so changes made through Enums show in the owner's list; the selection starts null.
 */
using System.Collections.ObjectModel;

namespace Guideline.UIControls.ViewModels
{
    public class RemovePropertyEnumItemViewModel : ViewModelBase
    {
        private PropertyEnumItemViewModel _selectedPropertyEnumItem;

        public RemovePropertyEnumItemViewModel(ObservableCollection<PropertyEnumItemViewModel> enums)
        {
            Enums = enums;
        }

        public ObservableCollection<PropertyEnumItemViewModel> Enums { get; }

        public PropertyEnumItemViewModel SelectedPropertyEnumItem
        {
            get => _selectedPropertyEnumItem;
            set => SetProperty(ref _selectedPropertyEnumItem, value, nameof(SelectedPropertyEnumItem));
        }
    }
}
