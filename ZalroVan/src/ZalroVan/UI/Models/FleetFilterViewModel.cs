/*
 * Backs the fleet filter dialog: it maps the stored filter onto three mutually exclusive choices,
 * loads the customer list on a worker thread, and selects the stored customer once the list
 * arrives on the UI thread. On Apply it checks the choice, closes the dialog through the given
 * command, and passes the type, the hide flag and the value to the apply action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The fleet filter dialog of admin and sales users: the whole fleet, one customer's vessels
    /// or the vessels of one status, and whether the dialog is shown again at start. Apply closes
    /// the dialog and hands the choice on as (type, hide, value), the value being the customer id
    /// or the status.
    /// </summary>
    internal class FleetFilterViewModel : INotifyPropertyChanged
    {
        private readonly ICommand _setDialogResultCommand;
        private readonly Action<PortalService.FleetFilter, bool, int> _applyAction;
        /// <summary>
        /// The value the dialog was opened with; it preselects the status here and the customer
        /// after loading, and it never changes.
        /// </summary>
        private readonly int _filterValue;

        private PortalService.FleetFilter _filterType;
        private bool _hideFilter;
        private bool _isLoading;
        private IList<CustomerViewModel> _customers;
        private CustomerViewModel _selectedCustomer;
        /// <summary>
        /// Active is the preset status, kept when the stored filter is not a status filter or its
        /// value is not a defined status.
        /// </summary>
        private VesselStatusEnum _selectedStatus = VesselStatusEnum.Active;

        public event PropertyChangedEventHandler PropertyChanged;

        public FleetFilterViewModel(bool hideFilter, PortalService.FleetFilter filterType, int filterValue, ICommand setDialogResultCommand,
            Action<PortalService.FleetFilter, bool, int> applyAction)
        {
            _hideFilter = hideFilter;
            // None is the unfiltered fleet, which the dialog offers as all vessels.
            _filterType = filterType == PortalService.FleetFilter.None ? PortalService.FleetFilter.All : filterType;
            _filterValue = filterValue;
            _setDialogResultCommand = setDialogResultCommand;
            _applyAction = applyAction;

            // For example, a stored Status filter whose value lies outside VesselStatusEnum leaves
            // the status at Active rather than casting an undefined number.
            if (_filterType == PortalService.FleetFilter.Status && Enum.IsDefined(typeof(VesselStatusEnum), filterValue))
                _selectedStatus = (VesselStatusEnum)filterValue;

            ApplyCommand = new DelegateCommand(Apply);
            CancelCommand = new DelegateCommand(parameter => _setDialogResultCommand.Execute(false));

            // Loading starts from the constructor, so Customers is null and IsLoading is true
            // until the dispatched callback runs.
            LoadCustomers();
        }

        public ICommand ApplyCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public bool IsAllSelected
        {
            get { return _filterType == PortalService.FleetFilter.All; }
            // Setting false is ignored: the option switched on sets the type, and the other two
            // then report false through FilterType's change notifications.
            set { if (value) FilterType = PortalService.FleetFilter.All; }
        }

        public bool IsCustomerSelected
        {
            get { return _filterType == PortalService.FleetFilter.Customer; }
            set { if (value) FilterType = PortalService.FleetFilter.Customer; }
        }

        public bool IsStatusSelected
        {
            get { return _filterType == PortalService.FleetFilter.Status; }
            set { if (value) FilterType = PortalService.FleetFilter.Status; }
        }

        public bool HideFilter
        {
            get { return _hideFilter; }
            set
            {
                _hideFilter = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                _isLoading = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Every customer the user may see, by name.
        /// </summary>
        public IList<CustomerViewModel> Customers
        {
            get { return _customers; }
            private set
            {
                _customers = value;
                RaisePropertyChanged();
            }
        }

        public CustomerViewModel SelectedCustomer
        {
            get { return _selectedCustomer; }
            set
            {
                _selectedCustomer = value;
                RaisePropertyChanged();
            }
        }

        public IList<VesselStatusEnum> Statuses
        {
            // A new list is built on each read, and Unknown is left out so it cannot be chosen.
            get { return Enum.GetValues(typeof(VesselStatusEnum)).Cast<VesselStatusEnum>().Where(s => s != VesselStatusEnum.Unknown).ToList(); }
        }

        public VesselStatusEnum SelectedStatus
        {
            get { return _selectedStatus; }
            set
            {
                _selectedStatus = value;
                RaisePropertyChanged();
            }
        }

        private PortalService.FleetFilter FilterType
        {
            // There is only a setter: the three Is…Selected properties read the field, and each
            // change notifies all three so exactly one shows as selected.
            set
            {
                _filterType = value;
                RaisePropertyChanged(nameof(IsAllSelected));
                RaisePropertyChanged(nameof(IsCustomerSelected));
                RaisePropertyChanged(nameof(IsStatusSelected));
            }
        }

        /// <summary>
        /// The customers come from the server; the stored customer is selected once they are in.
        /// </summary>
        private void LoadCustomers()
        {
            IsLoading = true;
            Task.Run(() =>
            {
                // This runs on a pool thread; only the dispatched callback touches the bound
                // properties.
                var customers = UserConfigurationManager.Instance.GetCustomers();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A null list from the server becomes an empty one; names are sorted with case
                    // ignored.
                    Customers = customers?.OrderBy(c => c.Name, StringComparer.OrdinalIgnoreCase).ToList() ?? new List<CustomerViewModel>();
                    if (_filterType == PortalService.FleetFilter.Customer)
                        SelectedCustomer = Customers.FirstOrDefault(c => c.Id.GetValueOrDefault() == _filterValue);
                    IsLoading = false;
                }));
            });
        }

        private void Apply(object parameter)
        {
            // The All filter sends 0 as its value.
            var value = 0;
            if (_filterType == PortalService.FleetFilter.Customer)
            {
                // With no customer chosen, the dialog stays open and nothing is applied.
                if (SelectedCustomer == null)
                {
                    MessageBoxEx.ShowDialog("Please select a customer", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    return;
                }
                value = SelectedCustomer.Id.GetValueOrDefault();
            }
            else if (_filterType == PortalService.FleetFilter.Status)
            {
                value = (int)SelectedStatus;
            }

            // The dialog result is set before the apply action runs with the chosen values.
            _setDialogResultCommand.Execute(true);
            _applyAction(_filterType, HideFilter, value);
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
