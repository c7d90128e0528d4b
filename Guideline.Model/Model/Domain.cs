using System.Collections.Generic;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Defines a Domain. The guideline has an IDomain-entity that refers to a domain that holds cross-references to the used classifications, propertysets and properties.
    /// </summary>    
    public class Domain : BaseClass, IDomain
    {
        /// <inheritdoc/>        
        public virtual ICollection<IClassification> Classifications { get; set; } = new List<IClassification>();

        ///<inheritdoc/>        
        public virtual ICollection<IProperty> Properties { get; set; } = new List<IProperty>();

        ///<inheritdoc/>        
        public virtual ICollection<IPropertySet> PropertySets { get; set; } = new List<IPropertySet>();
    }
}
