/*
 * Tree node built by the CSV reader, holding its depth, a link back to its parent and a children
 * list the constructor creates empty.
 */
using System.Collections.Generic;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Defines a node of a complex data tree.
    /// </summary>
    public class ComplexDataTreeNode : IComplexDataTreeNode
    {
        public ComplexDataTreeNode(string name, int level, IComplexDataTreeNode parent)
        {
            Name = name;
            Children = new List<IComplexDataTreeNode>();
            Parent = parent;
            Level = level;
        }

        public int Level { get; set; }

        public IComplexDataTreeNode Parent { get; set; }

        public string Name { get; set; }

        public IList<IComplexDataTreeNode> Children { get; set; }


        /// <summary>
        /// Formats Parent with its own ToString, so the text nests up the chain to the root, whose
        /// null parent prints as empty.
        /// </summary>
        public override string ToString()
        {
            return $"{Name}, Level: {Level}, Children: {Children.Count}, Parent: {Parent}";
        }
    }
}
