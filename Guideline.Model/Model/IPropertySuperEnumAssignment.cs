/*
 * Links an assignment to a parent classification property and returns child enum values for a
 * given parent value.
 */
using System.Collections.Generic;

namespace Guideline.Model.Model
{
    public interface IPropertySuperEnumAssignment : IPropertyAssignment
    {
        IClassificationProperty Parent { get; set; }

        IList<string> GetEnumValuesForChilds(string parentValue);
    }
}
