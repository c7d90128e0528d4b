/*
 * Holds, as bindable properties, the three source values that identify a category in the source
 * application and the guideline classification they map to. MappingViewModel.MappingName joins the
 * three source values, so changing any of them changes that mapping's name. Each setter goes
 * through SetProperty with its own property name.
 */
namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// Maps a source classification of an external application to a classification of the guideline.
    /// </summary>
    public class ClassificationMappingViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts null and is never generated here, unlike CommonViewModel, which creates a new ID.
        /// </summary>
        private string _id;
        private string _sourceClassificationName;
        private string _sourceClassificationParameterName;
        private string _sourceClassificationParameterValue;
        /// <summary>
        /// Mirrors the model's TargetClassification, which the bimq import sets only when a mapping
        /// is first created.
        /// </summary>
        private ClassificationViewModel _targetClassification;
        private DomainViewModel _domainViewModel;

        public string ID
        {
            get => _id;
            set => SetProperty(ref _id, value, nameof(ID));
        }

        public string SourceClassificationName
        {
            get => _sourceClassificationName;
            set => SetProperty(ref _sourceClassificationName, value, nameof(SourceClassificationName));
        }

        public string SourceClassificationParameterName
        {
            get => _sourceClassificationParameterName;
            set => SetProperty(ref _sourceClassificationParameterName, value, nameof(SourceClassificationParameterName));
        }

        public string SourceClassificationParameterValue
        {
            get => _sourceClassificationParameterValue;
            set => SetProperty(ref _sourceClassificationParameterValue, value, nameof(SourceClassificationParameterValue));
        }

        public ClassificationViewModel TargetClassification
        {
            get => _targetClassification;
            set => SetProperty(ref _targetClassification, value, nameof(TargetClassification));
        }

        public DomainViewModel DomainViewModel
        {
            get => _domainViewModel;
            set => SetProperty(ref _domainViewModel, value, nameof(DomainViewModel));
        }
    }
}
