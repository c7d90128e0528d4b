using System;
using System.Collections.Generic;

namespace Guideline.Model.Model
{
    /// <inheritdoc />
    public class PropertyEnumItem : Index, IPropertyEnumItem
    {
        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public IDictionary<string, string> Values { get; set; } = new Dictionary<string, string>();
    }
}
