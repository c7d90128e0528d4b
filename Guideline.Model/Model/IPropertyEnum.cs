using System.Collections.Generic;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Enums should be an enum type property in the case of closed Enums.
    /// </summary>
    public interface IPropertyEnum : IProperty
    {
        /// <summary>
        /// Collection of enum items that are used in the enum property.
        /// </summary>
        IList<PropertyEnumItem> Enums { get; set; }
    }
}
