/*
 * Builds a bindable enum item from a model PropertyEnumItem: Create copies the ID and name and
 * wraps each of the item's key/value pairs in a PropertyEnumItemValueViewModel.
 */
using System.Collections.ObjectModel;
using Guideline.Model.Model;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// Enum item with its values as key/value pairs.
    /// </summary>
    public class PropertyEnumItemViewModel : ViewModelBase
    {
        private string _id;
        private string _name;
        private ObservableCollection<PropertyEnumItemValueViewModel> _values = new ObservableCollection<PropertyEnumItemValueViewModel>();

        /// <summary>
        /// Private, so outside code gets instances through Create.
        /// </summary>
        private PropertyEnumItemViewModel()
        {
        }

        public string ID
        {
            get => _id;
            set => SetProperty(ref _id, value, nameof(ID));
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value, nameof(Name));
        }

        /// <summary>
        /// Starts as an empty collection so Create can add to it directly; replacing the whole
        /// collection raises PropertyChanged for Values.
        /// </summary>
        public ObservableCollection<PropertyEnumItemValueViewModel> Values
        {
            get => _values;
            set => SetProperty(ref _values, value, nameof(Values));
        }

        /// <summary>
        /// Copies the item's ID, name and values.
        /// </summary>
        public static PropertyEnumItemViewModel Create(PropertyEnumItem item)
        {
            var result = new PropertyEnumItemViewModel
            {
                ID = item.ID,
                Name = item.Name
            };
            // Pairs are copied in the model's enumeration order; a model item with no values
            // yields an empty collection.
            foreach (var value in item.Values)
            {
                result.Values.Add(new PropertyEnumItemValueViewModel { Key = value.Key, Value = value.Value });
            }
            return result;
        }
    }
}
