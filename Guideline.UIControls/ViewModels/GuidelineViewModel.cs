/*
 * Bindable guideline with its domain and mapping list, converted to and from the model IGuideline
 * through a supplied AutoMapper IMapper, which must hold maps for both directions.
 */
using AutoMapper;
using Guideline.Model.Model;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// The guideline that the editor shows; LoadFrom and StoreToModel map it from and to the model.
    /// </summary>
    public class GuidelineViewModel : CommonViewModel
    {
        /// <summary>
        /// Null until set, for example by LoadFrom.
        /// </summary>
        private DomainViewModel _domain;
        private MappingListViewModel _mappingListViewModel = new MappingListViewModel();

        public DomainViewModel Domain
        {
            get => _domain;
            set => SetProperty(ref _domain, value, nameof(Domain));
        }

        public MappingListViewModel MappingListViewModel
        {
            get => _mappingListViewModel;
            set => SetProperty(ref _mappingListViewModel, value, nameof(MappingListViewModel));
        }

        public static GuidelineViewModel LoadFrom(IMapper mapper, IGuideline guideline)
        {
            // Builds a new view model from the model in one call.
            return mapper.Map<GuidelineViewModel>(guideline);
        }

        public IGuideline StoreToModel(IMapper mapper)
        {
            // Creates a new Guideline from this view model rather than updating an existing model
            // object.
            return mapper.Map<Model.Model.Guideline>(this);
        }
    }
}
