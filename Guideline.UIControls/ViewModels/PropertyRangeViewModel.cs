/*
 * Bindable holder for a value range, with lower and upper bounds kept as strings and a flag per
 * bound saying whether the bound value itself is allowed. Every setter goes through SetProperty
 * with its property name; both flags start false, so new ranges are exclusive.
 */
namespace Guideline.UIControls.ViewModels
{
    public class PropertyRangeViewModel : ViewModelBase
    {
        private string _id;
        private string _max;
        private bool _maxIsInclusive;
        private string _min;
        private bool _minIsInclusive;

        public string ID
        {
            get => _id;
            set => SetProperty(ref _id, value, nameof(ID));
        }

        public string Max
        {
            get => _max;
            set => SetProperty(ref _max, value, nameof(Max));
        }

        public bool MaxIsInclusive
        {
            get => _maxIsInclusive;
            set => SetProperty(ref _maxIsInclusive, value, nameof(MaxIsInclusive));
        }

        public string Min
        {
            get => _min;
            set => SetProperty(ref _min, value, nameof(Min));
        }

        public bool MinIsInclusive
        {
            get => _minIsInclusive;
            set => SetProperty(ref _minIsInclusive, value, nameof(MinIsInclusive));
        }
    }
}
