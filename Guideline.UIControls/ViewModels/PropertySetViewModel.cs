/*
 * Creates named property set view models, each given a fresh GUID string as Identifier, so two
 * sets with one name stay distinct.
 */
using System;

namespace Guideline.UIControls.ViewModels
{
    public class PropertySetViewModel : CommonViewModel
    {
        private PropertySetViewModel()
        {
        }

        public static PropertySetViewModel Create(string propertySetName)
        {

            return new PropertySetViewModel
            {
                Name = propertySetName,
                Identifier = Guid.NewGuid().ToString()
            };
        }
    }
}
