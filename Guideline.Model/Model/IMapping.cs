using System.Collections.Generic;

using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Interface for mapppings between a source system and the guideline.
    /// </summary>
    public interface IMapping : IIndex
    {
        /// <summary>
        /// Classification-mapping that defines the source and target classification.
        /// </summary>
        IClassificationMapping ClassificationMap { get; set; }
        /// <summary>
        /// Returns "Source,Category,ParameterName,ParameterValue". This string is the key compared
        /// by the lookups of the guideline.
        /// </summary>
        string GetName();

        /// <summary>
        /// Collection of parameter mappings that are included in the mapping. Defines if parameters are mapped to and from the external application.
        /// </summary>
        ICollection<IParameterMapping> ParameterMappings { get; set; }

        /// <summary>
        /// External application systems list.
        /// </summary>
        SourceSystems SourceApplication { get; set; }
        
        /// <summary>
        /// Empty string when no parameter mapping targets the property.
        /// </summary>
        string GetSourceParameter(IProperty targetParameter);
    }
}
