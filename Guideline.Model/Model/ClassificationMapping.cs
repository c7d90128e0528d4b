namespace Guideline.Model.Model
{
    /// <summary>
    /// Maps a source classification of an external application to a classification of the guideline.
    /// </summary>
    public class ClassificationMapping : Index, IClassificationMapping
    {
        /// <inheritdoc/>
        public string SourceClassificationName { get; set; }

        /// <inheritdoc/>
        public string SourceClassificationParameterName { get; set; }

        /// <inheritdoc/>
        public string SourceClassificationParameterValue { get; set; }

        /// <inheritdoc/>
        public IClassification TargetClassification { get; set; }
    }
}
