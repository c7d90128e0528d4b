namespace Guideline.Model.Model
{
    /// <summary>
    /// Property whose value is a tree-structured complex data item.
    /// </summary>
    public partial interface IPropertyTree : IProperty
    {
    }
}
