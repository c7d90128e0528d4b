/*
 * Bindable mapping of one source application category to a guideline classification, together with
 * its parameter mappings. The classification mapping is created in the constructor, while the
 * domain and the parameter mapping list start null. MappingName is recomputed on each read from
 * the source application and the three source classification values.
 */
using Guideline.Model.Enums;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// A mapping of a source application's classification to a classification of the guideline.
    /// </summary>
    public class MappingViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts null; no ID is generated here.
        /// </summary>
        private string _id;
        private SourceSystems _sourceApplication;
        private DomainViewModel _domainViewModel;
        private ClassificationMappingViewModel _classificationMappingViewModel;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private ParameterMappingListViewModel _parameterMappingListViewModel;

        public MappingViewModel()
        {
            // Created here so a new mapping already has a classification mapping to fill; the
            // setter can still replace it or set it to null.
            _classificationMappingViewModel = new ClassificationMappingViewModel();
        }

        public string ID
        {
            get => _id;
            set => SetProperty(ref _id, value, nameof(ID));
        }

        public SourceSystems SourceApplication
        {
            get => _sourceApplication;
            set => SetProperty(ref _sourceApplication, value, nameof(SourceApplication));
        }

        public DomainViewModel DomainViewModel
        {
            get => _domainViewModel;
            set => SetProperty(ref _domainViewModel, value, nameof(DomainViewModel));
        }

        public ClassificationMappingViewModel ClassificationMappingViewModel
        {
            get => _classificationMappingViewModel;
            set => SetProperty(ref _classificationMappingViewModel, value, nameof(ClassificationMappingViewModel));
        }

        /// <summary>
        /// Its own ClassificationMappingViewModel is a separate reference and is not tied to this
        /// one here.
        /// </summary>
        public ParameterMappingListViewModel ParameterMappingListViewModel
        {
            get => _parameterMappingListViewModel;
            set => SetProperty(ref _parameterMappingListViewModel, value, nameof(ParameterMappingListViewModel));
        }

        /// <summary>
        /// "Source,Category,ParameterName,ParameterValue", as Mapping.GetName builds it.
        /// </summary>
        public string MappingName => SourceApplication + "," + ClassificationMappingViewModel?.SourceClassificationName + "," +
                                     ClassificationMappingViewModel?.SourceClassificationParameterName + "," +
                                     ClassificationMappingViewModel?.SourceClassificationParameterValue;
    }
}
