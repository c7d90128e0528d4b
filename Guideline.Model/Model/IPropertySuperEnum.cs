/*
 * Extends the property tree contract with a settable integer level for enum-style properties.
 */
namespace Guideline.Model.Model
{
    public interface IPropertySuperEnum : IPropertyTree
    {
        int Level { get; set; }
    }
}
