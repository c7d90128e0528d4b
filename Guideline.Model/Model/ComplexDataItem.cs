/*
 * Complex data item whose Path names a CSV file; its Root tree is not serialized but filled on
 * load by the reader, and name lookups search that tree breadth-first.
 */
using Guideline.Model.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Guideline.Model.Model
{
    public class ComplexDataItem : BaseClass, IComplexDataItem
    {
        public string Path { get; set; }

	    [JsonIgnore]
	    public IComplexDataTreeNode Root { get; set; }

        /// <summary>
        /// A null or empty name returns Root itself; otherwise the first descendant with exactly
        /// that name in breadth-first order, or null. Root is never matched by name.
        /// </summary>
        public IComplexDataTreeNode FindParentInTree(string parent)
        {
            return ParseTreeForParentName(Root, parent);
        }

        private IComplexDataTreeNode ParseTreeForParentName(IComplexDataTreeNode parent, string parentName)
        {
            if (string.IsNullOrEmpty(parentName))
            {
                return parent;
            }

            return GetChildrenRecursive(parent).FirstOrDefault(x => x.Name == parentName);
        }


        /// <summary>
        /// Lazy and breadth-first: with root → A, B and A → C it yields A, B, C. The root itself is
        /// not yielded.
        /// </summary>
        public IEnumerable<IComplexDataTreeNode> GetChildrenRecursive(IComplexDataTreeNode root)
        {
            // in case there are no children
            if (root.Children.Count == 0) yield break;

            var queue = new Queue<IComplexDataTreeNode>(root.Children);

            while (queue.Count > 0)
            {
                var node = queue.Dequeue();
                yield return node;

                if (node.Children.Count > 0)
                {
                    foreach (var child in node.Children)
                    {
                        queue.Enqueue(child);
                    }
                }
            }
        }
    }
}
