/*
 * Exposes a classification collection and its domain as get-only properties set once by the
 * constructor; it keeps the passed collection itself, so additions through either reference show
 * in both.
 */
using System.Collections.ObjectModel;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// The domain's classifications; it wraps the domain's own collection.
    /// </summary>
    public class ClassificationsListViewModel : ViewModelBase
    {
        public ClassificationsListViewModel(ObservableCollection<ClassificationViewModel> classifications, DomainViewModel domain)
        {
            Classifications = classifications;
            Domain = domain;
        }

        public ObservableCollection<ClassificationViewModel> Classifications { get; }

        public DomainViewModel Domain { get; }
    }
}
