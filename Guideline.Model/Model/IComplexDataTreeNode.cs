/*
 * Contract for a named tree node that knows its depth, parent and children, as built from CSV
 * lines.
 */
using System.Collections.Generic;

namespace Guideline.Model.Model
{
    public interface IComplexDataTreeNode
    {
        string Name { get; set; }
        IList<IComplexDataTreeNode> Children { get; set; }
        int Level { get; set; }
        IComplexDataTreeNode Parent { get; set; }        
    }
}
