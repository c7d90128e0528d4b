/*
 * Tree-backed property that also stores an integer Level.
 */
namespace Guideline.Model.Model;

/// <summary>
/// Super-enum-property
/// </summary>
public class PropertySuperEnum : PropertyTree, IPropertySuperEnum
{
    public int Level { get; set; }
}
