/*
 * Defines enums for where a parameter is located and which way model-to-database mapping runs.
 */
using Newtonsoft.Json;

namespace Guideline.Model.Model
{
    public enum ParameterLocation
    {
        Project, Family
    }

    public enum ParameterMappingDirection
    {
        ModelToDB, DBToModel
    }
}
