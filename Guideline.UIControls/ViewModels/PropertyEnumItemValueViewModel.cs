/*
 * One key/value pair of an enum item, held in PropertyEnumItemViewModel.Values; both setters raise
 * PropertyChanged only when the new value differs.
 */
namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// One value of an enum item.
    /// </summary>
    public class PropertyEnumItemValueViewModel : ViewModelBase
    {
        private string _key;
        private string _value;

        public string Key
        {
            get => _key;
            set => SetProperty(ref _key, value, nameof(Key));
        }

        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value, nameof(Value));
        }
    }
}
