/*
 * Bindable state of one property placed on a classification: flags, default value, the assignment
 * that points at the property and carries its range or enum item, the property set, sort order and
 * reference. ParentClassification points back to the owning classification, whose
 * ClassificationProperties collection holds this object, so the two refer to each other.
 */
namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// A property assigned to a classification, with the classification that holds it.
    /// </summary>
    public class ClassificationPropertyViewModel : CommonViewModel
    {
        private bool _isReadonly;
        private bool _isRequired;
        /// <summary>
        /// Kept as a string whatever the property's storage type.
        /// </summary>
        private string _defaultValue;
        /// <summary>
        /// Mirrors the model's assignment, which the importers set to either a simple assignment
        /// with a range or an enum assignment with a selected item.
        /// </summary>
        private PropertyAssignmentViewModel _propertyAssignment;
        private PropertySetViewModel _propertySet;
        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        private int _sortNumber;
        private string _reference;
        /// <summary>
        /// Nothing here keeps this in step with the parent's collection; both sides must be set
        /// together.
        /// </summary>
        private ClassificationViewModel _parentClassification;

        public bool IsReadonly
        {
            get => _isReadonly;
            set => SetProperty(ref _isReadonly, value, nameof(IsReadonly));
        }

        public bool IsRequired
        {
            get => _isRequired;
            set => SetProperty(ref _isRequired, value, nameof(IsRequired));
        }

        public string DefaultValue
        {
            get => _defaultValue;
            set => SetProperty(ref _defaultValue, value, nameof(DefaultValue));
        }

        public PropertyAssignmentViewModel PropertyAssignment
        {
            get => _propertyAssignment;
            set => SetProperty(ref _propertyAssignment, value, nameof(PropertyAssignment));
        }

        public PropertySetViewModel PropertySet
        {
            get => _propertySet;
            set => SetProperty(ref _propertySet, value, nameof(PropertySet));
        }

        public int SortNumber
        {
            get => _sortNumber;
            set => SetProperty(ref _sortNumber, value, nameof(SortNumber));
        }

        public string Reference
        {
            get => _reference;
            set => SetProperty(ref _reference, value, nameof(Reference));
        }

        public ClassificationViewModel ParentClassification
        {
            get => _parentClassification;
            set => SetProperty(ref _parentClassification, value, nameof(ParentClassification));
        }
    }
}
