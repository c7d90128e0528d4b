using System.Collections.Generic;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Enum item with a display name and values for each exchange format.
    /// </summary>
    public interface IPropertyEnumItem : IIndex
    {
        /// <summary>
        /// Name of the enum-item. The name is shown to the user, and is value that is stored to the parameters in the external applications.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Collection of values for exchange formats to use to store and read data. Allows to use linguistic translations form enum-properties.
        /// </summary>
        IDictionary<string, string> Values { get; set; }
    }
}
