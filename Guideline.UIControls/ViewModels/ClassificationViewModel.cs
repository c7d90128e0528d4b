/*
 * Bindable classification with a parent link, child relations and its assigned properties. Parent
 * and children are wrapped in ClassificationRelationViewModel instead of referring to
 * classifications directly. Both collections start empty, so code can add to them without a null
 * check, though a setter can replace a whole collection.
 */
using System.Collections.ObjectModel;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// A classification; its children are Classifications, as MapperCreator maps them.
    /// </summary>
    public class ClassificationViewModel : CommonViewModel
    {
        /// <summary>
        /// Null for a classification with no parent.
        /// </summary>
        private ClassificationRelationViewModel _parent;
        private ObservableCollection<ClassificationRelationViewModel> _classifications = new ObservableCollection<ClassificationRelationViewModel>();
        private ObservableCollection<ClassificationPropertyViewModel> _classificationProperties = new ObservableCollection<ClassificationPropertyViewModel>();
        /// <summary>
        /// Back-reference to the containing domain; nothing here sets it.
        /// </summary>
        private DomainViewModel _domain;

        public ClassificationRelationViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value, nameof(Parent));
        }

        public ObservableCollection<ClassificationRelationViewModel> Classifications
        {
            get => _classifications;
            set => SetProperty(ref _classifications, value, nameof(Classifications));
        }

        public ObservableCollection<ClassificationPropertyViewModel> ClassificationProperties
        {
            get => _classificationProperties;
            set => SetProperty(ref _classificationProperties, value, nameof(ClassificationProperties));
        }

        public DomainViewModel Domain
        {
            get => _domain;
            set => SetProperty(ref _domain, value, nameof(Domain));
        }
    }
}
