namespace Guideline.Model.Model
{
    /// <summary>
    /// Mapping types.
    /// </summary>
    public interface IClassificationMapping : IIndex
    {
        /// <summary>
        /// Source classification in the external application to be used as source classification.
        /// </summary>
        string SourceClassificationName { get; set; }

        /// <summary>
        /// Source classification parameter in the external application to be used as source parameter in the case that the source classification does not fit
        /// as a usable source. (Mainly in the case of Revit's builtin categories.)
        /// </summary>
        string SourceClassificationParameterName { get; set; }

        /// <summary>
        /// Value for the classification when the mapping should be completed regardless of the value.
        /// </summary>
        string SourceClassificationParameterValue { get; set; }

        /// <summary>
        /// The target classification in the guideline domain.
        /// </summary>
        IClassification TargetClassification { get; set; }
    }
}
