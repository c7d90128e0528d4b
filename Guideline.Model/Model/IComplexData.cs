/*
 * Contract for the container of complex data items.
 */
using System.Collections.Generic;

namespace Guideline.Model.Model
{
    public interface IComplexData : IBaseClass
    {
        ICollection<IComplexDataItem> Items { get; set; }
    }
}
