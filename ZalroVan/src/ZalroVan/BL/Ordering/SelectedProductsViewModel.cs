/*
 * Holds the state of a dialog for picking products: the groups shown, a loading flag, the user's
 * selection, the licence period and the default quantity for physical products. Every setter
 * announces its change through RaisePropertyChanged so that bindings refresh. Confirm and cancel
 * both end in CompleteActionExecute, which passes true or false to the command supplied by the
 * creator; that command decides what the result means. Derived classes can swap ConfirmCommand and
 * use IsResultValid to check whether a loaded result holds any product before showing it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.BL.Ordering
{
    /// <summary>
    /// A dialog that lists products found one way or another (route, rectangle, basket file,
    /// list, catalog, renewal) with their cost, lets the user pick some and hands the choice back
    /// through the complete command: true on confirm, false on cancel.
    /// </summary>
    internal class SelectedProductsViewModel : CostInformationModel
    {
        /// <summary>
        /// Receives the dialog's outcome as a bool; it may be null, in which case confirming and
        /// cancelling do nothing.
        /// </summary>
        private readonly ICommand _completeActionCommand;
        protected readonly VesselViewModel _vesselViewModel;
        private bool _isLoadingProducts;
        private List<GroupOnRouteViewModel> _groupsOnRoute;
        private IList _selectedProducts;
        /// <summary>
        /// Starting values of the licence period and physical quantity selectors until the view or
        /// a derived class sets them.
        /// </summary>
        private int _selectedLicensePeriod = 12;
        private int _physicalProductsQuantityDefValue = 1;
        private ICommand _confirmCommand;

        public SelectedProductsViewModel(ICommand completeActionCommand, VesselViewModel vesselViewModel, bool isAddingAllProductsAvailable, string title = null)
        {
            _completeActionCommand = completeActionCommand;
            _vesselViewModel = vesselViewModel;
            IsAddingAllProductsAvailable = isAddingAllProductsAvailable;
            Title = title;
            // Both commands ignore their parameter and fix the outcome here, so the view needs no
            // command parameter.
            ConfirmCommand = new DelegateCommand(p => CompleteActionExecute(true));
            CancelCommand = new DelegateCommand(p => CompleteActionExecute(false));
        }

        public string Title { get; private set; }

        public bool IsAddingAllProductsAvailable { get; private set; }

        public ICommand ConfirmCommand
        {
            get { return _confirmCommand; }
            // Derived classes may replace the confirm action; announcing the change lets a bound
            // button pick up the new command.
            protected set
            {
                _confirmCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand CancelCommand { get; private set; }

        public bool IsLoadingProducts
        {
            get { return _isLoadingProducts; }
            set
            {
                // Unchanged values are ignored, so repeated sets while loading do not flood the
                // view with notifications.
                if (_isLoadingProducts == value)
                    return;
                _isLoadingProducts = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The products shown, by group; the cost is computed over them.
        /// </summary>
        public List<GroupForOrderView> Groups
        {
            // The backing field is read through an 'as' cast, so the getter yields null whenever
            // the stored value is not a List<GroupForOrderView>.
            get { return _groups as List<GroupForOrderView>; }
            set
            {
                _groups = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The products handed back on confirm.
        /// </summary>
        public List<GroupOnRouteViewModel> GroupsOnRoute
        {
            get { return _groupsOnRoute; }
            set
            {
                _groupsOnRoute = value;
                RaisePropertyChanged();
            }
        }

        public string Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                RaisePropertyChanged();
            }
        }

        public IList SelectedProducts
        {
            get { return _selectedProducts; }
            set
            {
                _selectedProducts = value;
                RaisePropertyChanged();
            }
        }

        public int SelectedLicensePeriod
        {
            get { return _selectedLicensePeriod; }
            set
            {
                _selectedLicensePeriod = value;
                RaisePropertyChanged();
            }
        }

        public int PhysicalProductsQuantityDefValue
        {
            get { return _physicalProductsQuantityDefValue; }
            set
            {
                _physicalProductsQuantityDefValue = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A result is worth showing when it holds at least one product.
        /// </summary>
        protected bool IsResultValid(List<GroupOnRouteViewModel> groups)
        {
            // Null groups, null type lists and null product lists are skipped rather than
            // throwing; for example, a single group whose only type has an empty ProductsOnRoute
            // gives false.
            return groups != null && groups.Any(g => g?.TypesInfo != null && g.TypesInfo.Any(t => t?.ProductsOnRoute != null && t.ProductsOnRoute.Count > 0));
        }

        protected void CompleteActionExecute(bool result)
        {
            // The null-conditional call means a dialog built without a completion command closes
            // nothing.
            _completeActionCommand?.Execute(result);
        }
    }
}
