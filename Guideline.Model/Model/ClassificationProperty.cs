using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Defines a base class for classifications properties are defined as base class. Holds references to property and propertyset.
    /// </summary>
    public class ClassificationProperty : BaseClass, IClassificationProperty
    {
        /// <summary>
        /// Name and Description come from the assigned property. They are read-only here and throw
        /// if PropertyAssignment or its Property is null.
        /// </summary>
        public override string Name => PropertyAssignment.Property.Name;

        public override string Description => PropertyAssignment.Property.Description;

        /// <inheritdoc />
        public bool IsRequired { get; set; }

        public int SortNumber { get; set; }

        /// <inheritdoc />
        public bool IsReadonly { get; set; }

        /// <inheritdoc/>
        public string DefaultValue { get; set; }

        ///<inheritdoc/>
        public virtual IPropertyAssignment PropertyAssignment { get; set; }

        ///<inheritdoc/>
        public virtual IPropertySet PropertySet { get; set; }

        /// <inheritdoc />
        public string Reference { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Name: " + Name;
        }
    }
}
