/*
 * Keeps an observable list of mapping view models for one domain. AddNewMapping builds a mapping,
 * fills in its classification mapping, and gives it a parameter mapping list that shares that same
 * classification mapping. RemoveProperty takes a mapping back out.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace Guideline.UIControls.ViewModels
{
    public class MappingListViewModel : ViewModelBase
    {

        public DomainViewModel Domain { get; set; }

        public void AddNewMapping(string sourceClassificationName)
        {
            // The nested initializer sets members on the ClassificationMappingViewModel that the
            // new mapping already holds; it does not create one.
            var mappingViewModel = new MappingViewModel
            {
                ClassificationMappingViewModel =
                {
                    DomainViewModel = Domain,
                    SourceClassificationName = sourceClassificationName
                },
                DomainViewModel = Domain,

            };
            mappingViewModel.ParameterMappingListViewModel = new ParameterMappingListViewModel
            {
                ClassificationMappingViewModel = mappingViewModel.ClassificationMappingViewModel,
            };
            MappingViewModels.Add(mappingViewModel);
        }

        public void RemoveProperty(MappingViewModel property)
        {
            MappingViewModels.Remove(property);
        }
        /// <summary>
        /// Because the collection raises change notifications, bound views update when mappings are
        /// added or removed.
        /// </summary>
        public ObservableCollection<MappingViewModel> MappingViewModels { get; set; } = new ObservableCollection<MappingViewModel>();
    }
}
