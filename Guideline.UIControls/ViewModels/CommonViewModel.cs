using System;
using Guideline.Model.Enums;

namespace Guideline.UIControls.ViewModels
{
    /// <summary>
    /// Bindable members of the model's IBaseClass; a new view model gets a new ID, as a new
    /// model object does.
    /// </summary>
    public abstract class CommonViewModel : ViewModelBase
    {
        private string _id = Guid.NewGuid().ToString();
        private string _name;
        private string _description;
        private string _identifier;
        private string _version;
        private string _definition;
        private Status _status;

        public string ID
        {
            get => _id;
            set => SetProperty(ref _id, value, nameof(ID));
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value, nameof(Name));
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value, nameof(Description));
        }

        public string Identifier
        {
            get => _identifier;
            set => SetProperty(ref _identifier, value, nameof(Identifier));
        }

        public string Version
        {
            get => _version;
            set => SetProperty(ref _version, value, nameof(Version));
        }

        public string Definition
        {
            get => _definition;
            set => SetProperty(ref _definition, value, nameof(Definition));
        }

        public Status Status
        {
            get => _status;
            set => SetProperty(ref _status, value, nameof(Status));
        }

        /// <summary>
        /// True when the filter is empty or the name contains it, ignoring case.
        /// </summary>
        public bool Conform(string filter)
        {
            return string.IsNullOrEmpty(filter) || (Name?.IndexOf(filter, StringComparison.OrdinalIgnoreCase) ?? -1) >= 0;
        }
    }
}
