namespace Guideline.Model.Model
{
    /// <summary>
    /// Interface class for classification properties.
    /// </summary>
    public interface IClassificationProperty : IBaseClass
    {
        /// <summary>
        /// Defines if the property assignment is readonly in the external application. Please do not enable this if the value is used and altered in the external
        /// application. 
        /// </summary>
        bool IsReadonly { get; set; }
        
        /// <summary>
        /// Defines if the property assignment is required in the external application.
        /// </summary>
        bool IsRequired { get; set; }

        /// <summary>
        /// The default value for this classification. If left empty then no default value is set.
        /// </summary>
        string DefaultValue { get; set; }

        /// <summary>
        /// Reference to the assignment to which this class property is pointing towards.
        /// </summary>
        IPropertyAssignment PropertyAssignment { get; set; }

        /// <summary>
        /// Reference to property set to which this class property belongs to. Would be redundant as the assignment class already has a reference to it.
        /// </summary>
        IPropertySet PropertySet { get; set; }

        /// <summary>
        /// The sort order to be used in user interfaces to show the parameters.
        /// </summary>
        int SortNumber { get; set; }

        /// <summary>
        /// The reference or name in a parameter exchange format.
        /// </summary>
        string Reference { get; set; }
    }
}
