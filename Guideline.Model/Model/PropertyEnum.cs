using System.Collections.Generic;

using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Defines a generic enum-property.
    /// </summary>
    public class PropertyEnum : Property, IPropertyEnum
    {
        /// <inheritdoc/>
        public IList<PropertyEnumItem> Enums { get; set; } = new List<PropertyEnumItem>();

        /// <summary>
        /// Sets the base class constructor.
        /// </summary>
        public PropertyEnum()
        {
            // Enum values are stored as strings, which matches the base default.
            StorageType = StorageType.String;
        }
    }
}
