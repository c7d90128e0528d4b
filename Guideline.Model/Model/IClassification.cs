using System.Collections.Generic;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Interface for classification and it's sub classifications.
    /// </summary>
    public interface IClassification : IBaseClass
    {
        /// <summary>
        /// The parent-classification of this classification. Could be empty.
        /// </summary>
        IClassificationRelation Parent { get; set; }

        /// <summary>
        /// Other classifications that are children of this classification. Could be empty.
        /// </summary>
        ICollection<IClassificationRelation> Children { get; set; }

        /// <summary>
        /// Holds a list of classification properties. Cross-references to property sets and their assignments.
        /// </summary>
        ICollection<IClassificationProperty> ClassificationProperties { get; set; }

    }
}
