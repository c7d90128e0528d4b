/*
 * Contract for a complex data item: a file path, a tree root kept out of JSON, and name lookup in
 * that tree.
 */
namespace Guideline.Model.Model
{
    public interface IComplexDataItem : IBaseClass
    {
        string Path { get; set; }

		[Newtonsoft.Json.JsonIgnore]
        IComplexDataTreeNode Root { get; set; }

        IComplexDataTreeNode FindParentInTree(string parent);
    }
}
