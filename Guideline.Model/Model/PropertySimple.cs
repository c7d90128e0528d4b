namespace Guideline.Model.Model
{
    /// <summary>
    /// Base class for all simple types of properties, includes max and min.
    /// </summary>
    public class PropertySimple : Property, IPropertySimple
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
