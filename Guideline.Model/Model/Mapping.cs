/*
 * Links one source system's classification to the guideline, with its parameter mappings; its
 * comma-joined name is the key the Guideline lookups match on.
 */
using System.Collections.Generic;
using System.Linq;


namespace Guideline.Model.Model
{
    public class Mapping : Index, IMapping
    {
        /// <summary>
        /// Joins the system and the three classification-map fields with commas, a null field
        /// giving an empty part: Revit with "Walls", null, null gives "Revit,Walls,,".
        /// </summary>
        public string GetName()
        {
            return SourceApplication.ToString() + "," + ClassificationMap.SourceClassificationName + "," + ClassificationMap.SourceClassificationParameterName +
                   "," + ClassificationMap.SourceClassificationParameterValue;
        }

        /// <inheritdoc/>
        public ICollection<IParameterMapping> ParameterMappings { get; set; } = new List<IParameterMapping>();

        /// <inheritdoc/>
        public IClassificationMapping ClassificationMap { get; set; } = new ClassificationMapping();

        public override string ToString()
        {
            return GetName();
        }

        /// <summary>
        /// Takes the first parameter mapping whose target property has the given Identifier and
        /// returns its source parameter, or an empty string when none matches or the value is null
        /// or empty.
        /// </summary>
        public string GetSourceParameter(IProperty targetParameter)
        {
            var parameterMapping = ParameterMappings.FirstOrDefault(x => x.TargetParameter.PropertyAssignment.Property.Identifier == targetParameter.Identifier);

            string sourceParameter = string.Empty;

            if (parameterMapping != null)
            {
                sourceParameter = parameterMapping.SourceParameter;
            }

            if (string.IsNullOrEmpty(sourceParameter))
            {
                return string.Empty;
            }

            return sourceParameter;
        }

        public Enums.SourceSystems SourceApplication { get; set; }
    }
}
