using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Base-class for all kind of properties.
    /// </summary>
    public interface IProperty : IBaseClass
    {
        /// <summary>
        /// The type of data type used int he external application.
        /// </summary>
        StorageType StorageType { get; set; }

        /// <summary>
        /// Base units to be used by the property.
        /// </summary>
        string UnitAbbreviation { get; set; }

        /// <summary>
        /// Base unit-type to be used by the property.
        /// </summary>
        string UnitType { get; set; }
    }
}
