using System.Collections.Generic;

using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    public interface IGuideline : IBaseClass
    {
        /// <summary>
        /// Domain of the guideline.
        /// </summary>
        IDomain Domain { get; set; }

        /// <summary>
        /// ComplexData of the guideline.
        /// </summary>
        ComplexData ComplexData { get; set; }

        /// <summary>
        /// Collecetion of mappings between the guideline and any number of source applications.
        /// </summary>
        ICollection<IMapping> Mappings { get; set; }

        /// <summary>
        /// Matches target properties by reference.
        /// </summary>
        ICollection<IMapping> GetMappingsForProperty(IProperty property);
        /// <summary>
        /// Matches by source system and category name only.
        /// </summary>
        ICollection<IMapping> GetMappingsForExternalClassification(IList<SourceSystems> sourceSystems, string sourceClassification);
        /// <summary>
        /// Exact matches first, then wildcard-category matches, then category-only wildcard
        /// matches.
        /// </summary>
        ICollection<IMapping> GetMappingsForExternalClassificationString(string classificationString);
        /// <summary>
        /// The fourth part is a classification Identifier.
        /// </summary>
        ICollection<IMapping> GetMappingsForExternalClassificationStringByIdentifier(string classificationString);
    }
}
