using Guideline.Model.Model.DataTypes;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Property whose value is a tree-structured complex data item.
    /// </summary>
    public interface IPropertyTree : IProperty
    {
        ComplexDataItem Item { get; set; }
    }
}
