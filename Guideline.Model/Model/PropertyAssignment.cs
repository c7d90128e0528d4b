namespace Guideline.Model.Model
{
    /// <summary>
    /// Base class for defining property assignments for classifications.
    /// </summary>
    public class PropertyAssignment : Index, IPropertyAssignment
    {
        /// <inheritdoc />
        public virtual IProperty Property { get; set; }


        /// <inheritdoc />
        public override string ToString()
        {
            // Throws if Property is null.
            return "Name: " + Property.Name;
        }
    }
}
