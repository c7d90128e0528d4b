using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Base class for all property types.
    /// </summary>
    public abstract class Property : BaseClass, IProperty
    {
        /// <inheritdoc />
        public StorageType StorageType { get; set; } = StorageType.String;

        /// <inheritdoc />
        public string UnitType { get; set; }

        /// <inheritdoc />
        public string UnitAbbreviation { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Shows the Name stored in BaseClass.
            return base.Name;
        }
    }
}
