/*
 * Holds the guideline's complex data items in a list that starts empty.
 */
using System.Collections.Generic;

using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    public class ComplexData : BaseClass, IComplexData
    {
        public ICollection<IComplexDataItem> Items { get; set; } = new List<IComplexDataItem>();
    }
}
