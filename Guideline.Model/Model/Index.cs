using System;

namespace Guideline.Model.Model
{
    /// <summary>
    /// Unique id for the base class so that we can create cross references.
    /// </summary>
    public class Index : IIndex
    {
        /// <summary>
        /// A new GUID per instance is the default. It is the key for cross references alongside the
        /// JSON "$ref" handling.
        /// </summary>
        public string ID { get; set; } = Guid.NewGuid().ToString();
    }
}
