using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Base class interface for all model interfaces.
    /// </summary>
    public interface IBaseClass : IIndex
    {
        /// <summary>
        /// Name of entity.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Description of entity.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// The identifier of the item. That will also act as the mapping reference.
        /// </summary>
        string Identifier { get; set; }

        /// <summary>
        /// The version of the entity.
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// Definition of entity.
        /// </summary>
        string Definition { get; set; }

        /// <summary>
        ///  Status of the entity. Status could be 'Active', 'Inactive'...
        /// </summary>
        Status Status { get; set; }
    }
}
