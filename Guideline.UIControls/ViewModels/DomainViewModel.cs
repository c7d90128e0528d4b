/*
 * Bindable domain holding classification and property collections plus three list view models.
 * Classifications and Properties start as empty collections and PropertySetsListViewModel is
 * created with the object, while the properties and classifications list view models stay null
 * until assigned. Those two list models take collections in their constructors, so they should be
 * built from this domain's Classifications and Properties; replacing a collection through its
 * setter afterwards leaves the list model holding the old one.
 */
using System.Collections.ObjectModel;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// The domain with its classifications, properties and property sets; the list view models
    /// wrap the same collections.
    /// </summary>
    public class DomainViewModel : CommonViewModel
    {
        private ObservableCollection<ClassificationViewModel> _classifications = new ObservableCollection<ClassificationViewModel>();
        private ObservableCollection<PropertyViewModel> _properties = new ObservableCollection<PropertyViewModel>();
        private PropertySetsListViewModel _propertySetsListViewModel = new PropertySetsListViewModel();
        /// <summary>
        /// Null until assigned; nothing in this class builds it.
        /// </summary>
        private PropertiesListViewModel _propertiesListViewModel;
        private ClassificationsListViewModel _classificationsListViewModel;

        public ObservableCollection<ClassificationViewModel> Classifications
        {
            get => _classifications;
            set => SetProperty(ref _classifications, value, nameof(Classifications));
        }

        public ObservableCollection<PropertyViewModel> Properties
        {
            get => _properties;
            set => SetProperty(ref _properties, value, nameof(Properties));
        }

        public PropertySetsListViewModel PropertySetsListViewModel
        {
            get => _propertySetsListViewModel;
            set => SetProperty(ref _propertySetsListViewModel, value, nameof(PropertySetsListViewModel));
        }

        public PropertiesListViewModel PropertiesListViewModel
        {
            get => _propertiesListViewModel;
            set => SetProperty(ref _propertiesListViewModel, value, nameof(PropertiesListViewModel));
        }

        public ClassificationsListViewModel ClassificationsListViewModel
        {
            get => _classificationsListViewModel;
            set => SetProperty(ref _classificationsListViewModel, value, nameof(ClassificationsListViewModel));
        }
    }
}
