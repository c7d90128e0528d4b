namespace Guideline.Model.Model
{
    /// <summary>
    /// Interface for all classes.
    /// </summary>
    public interface IIndex
    {
        /// <summary>
        /// Unique ID
        /// </summary>
        string ID { get; set; }
    }
}
