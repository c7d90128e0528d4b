namespace Guideline.Model.Model
{
    /// <summary>
    /// Assignment of a chosen enum item to a property.
    /// </summary>
    public interface IPropertyEnumAssignment : IPropertyAssignment
    {
        /// <summary>
        /// The enum-property assignment of the selected enum-item.
        /// </summary>
        IPropertyEnumItem SelectedEnum { get; set; }

        /// <summary>
        /// Is the enum able to be overwritten with free text.
        /// </summary>
        bool FreeTextEnabled { get; set; }
    }
}
