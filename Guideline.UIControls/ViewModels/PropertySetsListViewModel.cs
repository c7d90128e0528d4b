/*
 * Keeps the list of property sets and a filtered, name-sorted view of it for binding. The view is
 * the collection's default view from CollectionViewSource, so every read of
 * PropertySetsCollectionView configures and returns the same view object for one collection.
 * Setting Filter stores the text and refreshes that view, re-running each item's Conform check;
 * AddPropertySet and RemovePropertySet change the underlying collection.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

namespace Guideline.UIControls.ViewModels
{
    public class PropertySetsListViewModel : ViewModelBase
    {
        private string _filter;
        private ObservableCollection<PropertySetViewModel> _propertySets = new ObservableCollection<PropertySetViewModel>();

        public ObservableCollection<PropertySetViewModel> PropertySets
        {
            get => _propertySets;
            set => SetProperty(ref _propertySets, value, nameof(PropertySets));
        }

        public ICollectionView PropertySetsCollectionView
        {
            get
            {
                ICollectionView collectionView = CollectionViewSource.GetDefaultView(PropertySets);
                collectionView.Filter = (i) =>
                {
                    var propertySetViewModel = i as PropertySetViewModel;
                    // Items that are not PropertySetViewModel instances, including null, are
                    // hidden.
                    return propertySetViewModel?.Conform(Filter) ?? false;
                };
                collectionView.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                return collectionView;
            }
        }

        public string Filter
        {
            get => _filter;
            set
            {
                SetProperty(ref _filter, value, nameof(Filter));
                PropertySetsCollectionView.Refresh();
            }
        }

        public void RemovePropertySet(PropertySetViewModel propertySet)
        {
            PropertySets.Remove(propertySet);
        }

        public void AddPropertySet(string propertySetName)
        {
            PropertySets.Add(PropertySetViewModel.Create(propertySetName));
        }
    }
}
