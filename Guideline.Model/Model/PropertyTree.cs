/*
 * Property whose values come from one complex data item's tree.
 */
using Guideline.Model.Enums;
using Newtonsoft.Json;

namespace Guideline.Model.Model
{
    public class PropertyTree : Property, IPropertyTree
    {
        public ComplexDataItem Item { get; set; }
    }
}
