using System.Collections.Generic;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Holds the classifications, properties and property sets that other objects refer to.
    /// </summary>
    public interface IDomain : IBaseClass
    {
        /// <summary>
        /// Collection of classifications that belong to this domain
        /// </summary>
        ICollection<IClassification> Classifications { get; set; }

        /// <summary>
        /// Collection of properties that belong to this domain
        /// </summary>
        ICollection<IProperty> Properties { get; set; }

        /// <summary>
        /// Collection of propertysets that belong to this domain
        /// </summary>
        ICollection<IPropertySet> PropertySets { get; set; }

    }
}
