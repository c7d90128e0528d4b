namespace Guideline.Model.Model
{
    /// <summary>
    /// Base-class for all property-assignment types.
    /// </summary>
    public interface IPropertyAssignment : IIndex
    {
        /// <summary>
        /// Reference to the refering property.
        /// </summary>
        IProperty Property { get; set; }
    }
}
