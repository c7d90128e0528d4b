namespace Guideline.Model.Model
{
    /// <summary>
    /// Relation from a classification to another classification.
    /// </summary>
    public class ClassificationRelation : IClassificationRelation
    {
        /// <inheritdoc/>
        public IClassification Item { get; set; }
    }
}
