namespace Guideline.Model.Model
{
    /// <summary>
    /// Range-properties.
    /// </summary>
    public interface IPropertyRange
    {
        /// <summary>
        /// Max value for the property.
        /// </summary>
        string Max { get; set; }

        /// <summary>
        /// Follow through verification if the min is inclusive in value or exclusive.
        /// </summary>
        bool MaxIsInclusive { get; set; }

        /// <summary>
        /// Min value for the property.
        /// </summary>
        string Min { get; set; }
        
        /// <summary>
        /// Follow through verification if the min is inclusive in value or exclusive.
        /// </summary>
        bool MinIsInclusive { get; set; }
    }
}
