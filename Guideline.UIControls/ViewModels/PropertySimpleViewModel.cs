/*
 * View model for a property with a single value and an optional range. The private constructor
 * leaves two factories: one copies the model PropertySimple's fields and puts its bounds and
 * inclusivity flags into a new PropertyRangeViewModel, the other takes only a name and attaches an
 * empty range so PropertyRangeViewModel is not null.
 */
using Guideline.Model.Model;

namespace Guideline.UIControls.ViewModels
{
    public class PropertySimpleViewModel : PropertyViewModel
    {
        private PropertySimpleViewModel()
        {
        }

        public static PropertySimpleViewModel Create(PropertySimple property)
        {
            return new PropertySimpleViewModel
            {
                Name = property.Name,
                Definition = property.Definition,
                Description = property.Description,
                Identifier = property.Identifier,
                Version = property.Version,
                Status = property.Status,
                UnitType = property.UnitType,
                UnitAbbreviation = property.UnitAbbreviation,
                StorageType = property.StorageType,
                PropertyRangeViewModel = new PropertyRangeViewModel
                {
                    Max = property.Max,
                    MaxIsInclusive = property.MaxIsInclusive,
                    Min = property.Min,
                    MinIsInclusive = property.MinIsInclusive
                }
            };
        }

        public static PropertySimpleViewModel Create(string name)
        {
            return new PropertySimpleViewModel
            {
                Name = name,
                PropertyRangeViewModel = new PropertyRangeViewModel
                {
                }
            };
        }

        public PropertyRangeViewModel PropertyRangeViewModel { get; set; }
    }
}
