namespace Guideline.Model.Model
{
    /// <summary>
    /// Base class for all simple types of property assignments, includes max and min.
    /// </summary>
    public class PropertySimpleAssignment : PropertyAssignment, IPropertySimpleAssignment
    {
        /// <inheritdoc />
        public string Max { get; set; }

        /// <inheritdoc />
        public bool MaxIsInclusive { get; set; }

        /// <inheritdoc />
        public string Min { get; set; }

        /// <inheritdoc />
        public bool MinIsInclusive { get; set; }
    }
}
