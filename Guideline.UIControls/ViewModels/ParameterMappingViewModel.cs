/*
 * Bindable mapping of one source application parameter, named by a string, to a target
 * ClassificationPropertyViewModel, with direction, value type name, built-in and shared flags,
 * usage type and location. In the bimq import the model counterpart takes SourceParameter and
 * IsBuiltIn from the definition's Revit name, and its target is the classification property
 * created in the same step.
 */
using Guideline.Model.Enums;
using Guideline.Model.Model;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// Maps a parameter of the source application to a classification property.
    /// </summary>
    public class ParameterMappingViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts null; no ID is generated here.
        /// </summary>
        private string _id;
        private ClassificationPropertyViewModel _targetParameter;
        private string _sourceParameter;
        private ParameterMappingDirection _direction;
        /// <summary>
        /// Held as a plain string, not an enum.
        /// </summary>
        private string _sourceParameterValueType;
        private bool _isBuiltIn;
        private bool _isShared;
        private UsageType _usageType;
        private ParameterLocation _locationParameter;
        /// <summary>
        /// Back-reference to the classification mapping that owns this parameter mapping; nothing
        /// here sets it.
        /// </summary>
        private ClassificationMappingViewModel _classificationMappingViewModel;

        public string ID
        {
            get => _id;
            set => SetProperty(ref _id, value, nameof(ID));
        }

        public ClassificationPropertyViewModel TargetParameter
        {
            get => _targetParameter;
            set => SetProperty(ref _targetParameter, value, nameof(TargetParameter));
        }

        public string SourceParameter
        {
            get => _sourceParameter;
            set => SetProperty(ref _sourceParameter, value, nameof(SourceParameter));
        }

        public ParameterMappingDirection Direction
        {
            get => _direction;
            set => SetProperty(ref _direction, value, nameof(Direction));
        }

        public string SourceParameterValueType
        {
            get => _sourceParameterValueType;
            set => SetProperty(ref _sourceParameterValueType, value, nameof(SourceParameterValueType));
        }

        public bool IsBuiltIn
        {
            get => _isBuiltIn;
            set => SetProperty(ref _isBuiltIn, value, nameof(IsBuiltIn));
        }

        public bool IsShared
        {
            get => _isShared;
            set => SetProperty(ref _isShared, value, nameof(IsShared));
        }

        public UsageType UsageType
        {
            get => _usageType;
            set => SetProperty(ref _usageType, value, nameof(UsageType));
        }

        public ParameterLocation LocationParameter
        {
            get => _locationParameter;
            set => SetProperty(ref _locationParameter, value, nameof(LocationParameter));
        }

        public ClassificationMappingViewModel ClassificationMappingViewModel
        {
            get => _classificationMappingViewModel;
            set => SetProperty(ref _classificationMappingViewModel, value, nameof(ClassificationMappingViewModel));
        }
    }
}
