/*
 * View model for a property whose values come from a fixed list of items. The private constructor
 * forces creation through the two factories: one copies every descriptive field from a model
 * PropertyEnum and wraps each of its items, the other starts from just a name with an empty item
 * list. AddEnumItem and RemoveEnumItem edit the observable Enums collection, so bound lists
 * update.
 */
using System.Collections.ObjectModel;
using Guideline.Model.Enums;
using Guideline.Model.Model;

namespace Guideline.UIControls.ViewModels
{
    public class PropertyEnumViewModel : PropertyViewModel
    {
        private PropertyEnumViewModel()
        {
        }

        public static PropertyEnumViewModel Create(PropertyEnum property)
        {
            var result = new PropertyEnumViewModel
            {
                Name = property.Name,
                Definition = property.Definition,
                Description = property.Description,
                Identifier = property.Identifier,
                Version = property.Version,
                Status = property.Status,
                UnitType = property.UnitType,
                UnitAbbreviation = property.UnitAbbreviation,
                StorageType = property.StorageType
            };
            foreach (var propertyEnumItem in property.Enums)
            {
                result.Enums.Add(PropertyEnumItemViewModel.Create(propertyEnumItem));
            }
            return result;
        }

        public ObservableCollection<PropertyEnumItemViewModel> Enums { get; set; } = new ObservableCollection<PropertyEnumItemViewModel>();

        public static PropertyEnumViewModel Create(string name)
        {
            return new PropertyEnumViewModel
            {
                Name = name
            };
        }

        public void AddEnumItem(PropertyEnumItemViewModel item)
        {
            Enums.Add(item);
        }

        public void RemoveEnumItem(PropertyEnumItemViewModel item)
        {
            // Removing an item that is not in the list does nothing; only the first matching
            // occurrence is removed.
            Enums.Remove(item);
        }
    }
}
