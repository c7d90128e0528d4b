using System.Collections.ObjectModel;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// The domain's properties; it wraps the domain's own collection.
    /// </summary>
    public class PropertiesListViewModel : ViewModelBase
    {
        public PropertiesListViewModel(ObservableCollection<PropertyViewModel> properties)
        {
            Properties = properties;
        }

        public ObservableCollection<PropertyViewModel> Properties { get; }
    }
}
