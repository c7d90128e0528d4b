/*
 * Shared base for model entities: each new instance gets a fresh GUID string as Identifier and
 * another through Index as ID, Name and Version start empty, and Description and Definition start
 * null.
 */
using System;

using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    /// Base class for all model classes.
    public class BaseClass : Index, IBaseClass
    {
        ///<inheritdoc/>
        public virtual string Name { get; set; } = string.Empty;

        ///<inheritdoc/>
        public virtual string Description { get; set; }

        /// <inheritdoc />
        public string Identifier
        {
            // Identifier is separate from ID; Guideline's classification lookup, Classification's
            // child check and Mapping.GetSourceParameter all match on Identifier.
            get; set;
        } = Guid.NewGuid().ToString();

        /// <inheritdoc />
        public string Version
        {
            get; set;
        } = string.Empty;

        /// <inheritdoc />
        public string Definition { get; set; }

        /// <inheritdoc />
        public Status Status { get; set; }
    }
}
