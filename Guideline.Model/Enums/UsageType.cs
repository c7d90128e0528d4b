/*
 * Whether a parameter belongs to a type or to an instance.
 */
namespace Guideline.Model.Enums
{
    public enum UsageType
    {
        Type,
        Instance
    }
}
