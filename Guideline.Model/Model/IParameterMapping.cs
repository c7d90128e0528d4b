using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Defines the behaviour of a parameter mapping.
    /// </summary>
    public interface IParameterMapping : IIndex
    {
        /// <summary>
        /// The classification property assignment to map with, the target parameter in the external application.
        /// </summary>
        IClassificationProperty TargetParameter { get; set; }

        /// <summary>
        /// The source parameter to get the source parameters data from and to.
        /// </summary>
        string SourceParameter { get; set; }

        /// <summary>
        /// Mapping direction.
        /// </summary>
        ParameterMappingDirection Direction { get; set; }

        /// <summary>
        /// Storage type of the source parameter.
        /// </summary>
        string SourceParameterValueType { get; set; }

        /// <summary>
        /// Flag to notify if parameter is a native parameter. Defines if the parameter needs to be used from the database or if it should be hardcoded to base 
        /// parameters in the source application..
        /// </summary>
        bool IsBuiltIn { get; set; }

        /// <summary>
        /// Is the parameter shared between nested families. Will help with properly for family mapping scripts that would need to have this defined in the 
        /// mapping.
        /// </summary>
        bool IsShared { get; set; }

        /// <summary>
        /// Will define if the parameters are assigned to appropriate type or instance group in the external application.
        /// </summary>
        UsageType UsageType { get; set; }

        /// <summary>
        /// Location of the parameter in the external application.
        /// </summary>
        ParameterLocation LocationParameter { get; set; }
    }
}
