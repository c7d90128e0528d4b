namespace Guideline.Model.Model
{
    /// <summary>
    /// Interface class for a relation between two classifications.
    /// </summary>
    public interface IClassificationRelation
    {        
        /// <summary>
        /// Reference to the classification item.
        /// </summary>
        IClassification Item { get; set; }
    }
}
