/*
 * One source-to-target parameter link; new instances default to shared, instance usage, family
 * location and empty source strings.
 */
using Guideline.Model.Enums;
using System;

namespace Guideline.Model.Model
{
    public class ParameterMapping : Index, IParameterMapping
    {
        ///<inheritdoc/>
        public IClassificationProperty TargetParameter { get; set; }
        /// <inheritdoc />
        public string SourceParameter { get; set; } = string.Empty;
        /// <inheritdoc />
        public ParameterMappingDirection Direction { get; set; }
        /// <inheritdoc />
        public string SourceParameterValueType { get; set; } = string.Empty;
        /// <inheritdoc />
        public bool IsBuiltIn { get; set; }
        /// <inheritdoc />
        public bool IsShared { get; set; } = true;

        public UsageType UsageType { get; set; } = UsageType.Instance;

        public ParameterLocation LocationParameter { get; set; } = ParameterLocation.Family;
        /// <summary>
        /// Reads TargetParameter.Name, which ClassificationProperty takes from its property
        /// assignment, so both must be set.
        /// </summary>
        public override string ToString()
        {
            return $"Source : {SourceParameter} , Target : {TargetParameter.Name}";
        }
        
    }
}
