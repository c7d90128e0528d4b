/*
 * Abstract base for property view models, adding storage type, unit details and range bounds to
 * the shared fields of CommonViewModel. Each property stores into a private field through
 * SetProperty with its own name, and the protected constructor means only subclasses, such as the
 * enum and simple property view models, can be created.
 */
using Guideline.Model.Enums;

namespace Guideline.UIControls.ViewModels
{
    public abstract class PropertyViewModel : CommonViewModel
    {
        /// <summary>
        /// StorageType starts as Unknown until a factory or the user sets it; bounds are strings,
        /// so no numeric check happens here.
        /// </summary>
        private StorageType _storageType = StorageType.Unknown;
        private string _unitType;
        private string _unitAbbreviation;
        private string _max;
        private bool _maxIsInclusive;
        private string _min;
        private bool _minIsInclusive;


        protected PropertyViewModel()
        {
        }

        public StorageType StorageType
        {
            get => _storageType;
            set => SetProperty(ref _storageType, value, nameof(StorageType));
        }

        public string UnitType
        {
            get => _unitType;
            set => SetProperty(ref _unitType, value, nameof(UnitType));
        }

        public string UnitAbbreviation
        {
            get => _unitAbbreviation;
            set => SetProperty(ref _unitAbbreviation, value, nameof(UnitAbbreviation));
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
