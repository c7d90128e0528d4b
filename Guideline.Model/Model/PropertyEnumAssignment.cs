namespace Guideline.Model.Model
{
    /// <summary>
    /// Base class for defining enum assigments for classifications.
    /// </summary>
    public class PropertyEnumAssignment : PropertyAssignment, IPropertyEnumAssignment
    {
        /// <inheritdoc />
        public IPropertyEnumItem SelectedEnum { get; set; }

        /// <inheritdoc/>
        public bool FreeTextEnabled { get; set; }
    }
}
