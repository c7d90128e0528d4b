/*
 * Holds one mapping's parameter mappings in a collection that starts empty, plus references to the
 * domain and to the classification mapping they belong to. Both references start null and hold
 * only what is assigned.
 */
using System.Collections.ObjectModel;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// The parameter mappings of one mapping.
    /// </summary>
    public class ParameterMappingListViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts empty, so items can be added without a null check.
        /// </summary>
        private ObservableCollection<ParameterMappingViewModel> _parameterMappingViewModels = new ObservableCollection<ParameterMappingViewModel>();
        private DomainViewModel _domainViewModel;
        /// <summary>
        /// Nothing here keeps this in step with the owning MappingViewModel's classification
        /// mapping or with each item's own reference.
        /// </summary>
        private ClassificationMappingViewModel _classificationMappingViewModel;

        public ObservableCollection<ParameterMappingViewModel> ParameterMappingViewModels
        {
            get => _parameterMappingViewModels;
            set => SetProperty(ref _parameterMappingViewModels, value, nameof(ParameterMappingViewModels));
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
    }
}
