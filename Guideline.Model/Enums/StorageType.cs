namespace Guideline.Model.Enums
{
    /// <summary>
    /// Defines storage-types.
    /// </summary>
    public enum StorageType
    {
        /// <summary>
        /// Bool-logic-type
        /// </summary>
        Boolean,

        /// <summary>
        /// Single char
        /// </summary>
        Character,

        /// <summary>
        /// Number
        /// </summary>
        Integer,

        /// <summary>
        /// Real number
        /// </summary>
        Real,

        /// <summary>
        /// String
        /// </summary>
        String,

        /// <summary>
        /// Time type
        /// </summary>
        Time,

        /// <summary>
        /// Simple time
        /// </summary>
        Date,

        /// <summary>
        /// Not yet defined
        /// </summary>
        Unknown
    }
}
