/*
 * Assignment for a super-enum property that offers the names of the tree nodes below a chosen
 * value.
 */
using System.Collections.Generic;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Super-enum-property
    /// </summary>
    public class PropertySuperEnumAssignment : PropertyAssignment, IPropertySuperEnumAssignment
    {
        public IClassificationProperty Parent { get; set; }

        /// <summary>
        /// Finds the value in the property's complex data tree and returns its direct children's
        /// names; an empty value gives the root's top level, and a non-super-enum property or
        /// unknown value gives an empty list.
        /// </summary>
        public IList<string> GetEnumValuesForChilds(string parentValue)
        {
            IList<string> list = new List<string>();

            if (Property is IPropertySuperEnum propertySuperEnum)
            {
                IComplexDataTreeNode complexDataTreeNode = propertySuperEnum.Item.FindParentInTree(parentValue);

                if (complexDataTreeNode != null)
                {
                    foreach (IComplexDataTreeNode child in complexDataTreeNode.Children)
                    {
                        list.Add(child.Name);
                    }
                }
            }
            
            
            return list;
        }
    }
}
