/*
 * Loads a vessel's product subscription services into a bindable list and opens one service's
 * details as a child view model. Activation calls Initialize, which fetches the list on a worker
 * task through the sub-model and posts the result to the dispatcher;
 * ShowProductSubscriptionServiceInfo fetches details the same way. IsActive is the gate shared by
 * these paths: it is set to false at deactivation and copied from IsActivated only once the list
 * load ends, and details results are applied only while it is true. Deactivation and the back
 * command both go through CloseSubscriptionFullInfo.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models.ProductsSubscriptions;

namespace ZalroVan.UI.Models.ProductsSubscriptions
{
    /// <summary>
    /// Sub-view listing the vessel's product subscription services and opening a service's full
    /// info; data is loaded off the UI thread and applied through the dispatcher.
    /// </summary>
    internal class VesselSubscriptionForProductsServicesSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        #region instance members

        /// <summary>
        /// Source of the vessel id for every sub-model request; a vessel with no id is sent as 0
        /// through GetValueOrDefault.
        /// </summary>
        private readonly VesselViewModel _vesselViewModel;

        /// <summary>
        /// Separate from the base IsActivated: it follows it only after a list load ends, and it is
        /// cleared at deactivation.
        /// </summary>
        private bool _isActive;
        private bool _isLoading;
        /// <summary>
        /// Stays null after a failed or empty load, so bindings must tolerate null.
        /// </summary>
        private IList<ProductSubscriptionServiceShortInfoViewModel> _productSubscriptionServices;
        /// <summary>
        /// Non-null while a service's details are shown; the view switches between list and details
        /// on this value.
        /// </summary>
        private ProductSubscriptionServiceViewModel _selectedProductSubscriptionService;

        private readonly VesselSubscriptionForProductsServicesSubModel _subscriptionServicesSubModel = new VesselSubscriptionForProductsServicesSubModel();

        #endregion

        #region contructors

        public VesselSubscriptionForProductsServicesSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;

            // Show expects the service id as a boxed int; Back ignores its parameter.
            ShowProductSubscriptionServiceInfoCommand = new DelegateCommand(ShowProductSubscriptionServiceInfo);
            BackToSubscriptionServicesCommand = new DelegateCommand(BackToSubscriptionServices);
        }

        #endregion

        #region ICommand

        public ICommand ShowProductSubscriptionServiceInfoCommand
        {
            get; private set;
        }

        public ICommand BackToSubscriptionServicesCommand
        {
            get; private set;
        }

        #endregion

        #region properties

        /// <summary>
        /// Raises PropertyChanged only when the value really changes, which also holds for the
        /// other properties here.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            private set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    RaisePropertyChanged("IsActive");
                }
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            private set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    RaisePropertyChanged("IsLoading");
                }
            }
        }

        public IList<ProductSubscriptionServiceShortInfoViewModel> ProductSubscriptionServices
        {
            get { return _productSubscriptionServices; }
            set
            {
                if (_productSubscriptionServices != value)
                {
                    _productSubscriptionServices = value;
                    RaisePropertyChanged("ProductSubscriptionServices");
                }
            }
        }

        public ProductSubscriptionServiceViewModel SelectedProductSubscriptionService
        {
            get { return _selectedProductSubscriptionService; }
            set
            {
                if (_selectedProductSubscriptionService != value)
                {
                    _selectedProductSubscriptionService = value;
                    RaisePropertyChanged("SelectedProductSubscriptionService");
                }
            }
        }

        #endregion

        #region ISubViewModel Interface

        /// <summary>
        /// Left empty; data is refreshed on each activation instead.
        /// </summary>
        public void LazyUpdate()
        {
        }
        #endregion

        #region activation-deactivation

        /// <summary>
        /// Every activation fetches the list again, replacing the previous one.
        /// </summary>
        protected override void ActivateInternal()
        {
            Initialize();
        }

        /// <summary>
        /// Deactivation always succeeds and closes any opened service details so they do not stay
        /// active behind the list.
        /// </summary>
        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            // Nothing is kept to resume, so the next activation starts over from Initialize.
            reactivationAction = null;

            // Cleared before closing the details so that a details request still in flight is
            // dropped by its IsActive check.
            IsActive = false;

            CloseSubscriptionFullInfo();

            return true;
        }

        #endregion

        #region initialization

        private void Initialize()
        {
            IsLoading = true;

            // Service list is fetched on a worker thread so the UI stays responsive while the
            // request runs.
            Task task = new Task(() =>
            {
                try
                {
                {
                    IList<ProductSubscriptionServiceShortInfoViewModel> availableServices = null;

                    // Runs on the worker thread; the sub-model call blocks this task until the
                    // service list returns.
                    if (_subscriptionServicesSubModel != null)
                        availableServices = _subscriptionServicesSubModel.GetVesselProductSubscriptionServiceInfos(_vesselViewModel.VesselModel.VesselDetail.Id.GetValueOrDefault());

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // A null result still reaches the assignment below, so the previous list
                        // is replaced by null after the error is shown.
                        if (availableServices == null)
                        {
                            MessageBoxEx.ShowDialog("Unknown error has happened", "Error", MessageBoxEx.MessageBoxExButton.Ok,
                                MessageBoxEx.IconType.Error, null);
                        }

                        // Assigned on the dispatcher thread, so bindings see the change on the UI
                        // thread.
                        ProductSubscriptionServices = availableServices; 
                        // IsActive is set only after the list is applied, so service details
                        // requested before loading finished are ignored.
                        IsActive = IsActivated;

                        // With exactly one service the details open directly, skipping the list.
                        if ((ProductSubscriptionServices != null) && (ProductSubscriptionServices.Count == 1))
                        {
                            // Goes through the same int and enum checks as the command, so an id
                            // that fails them leaves the list shown.
                            ShowProductSubscriptionServiceInfo(ProductSubscriptionServices[0].Id);
                        }
                    }));
                }
                }
                catch (Exception)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        MessageBoxEx.ShowDialog("Unknown error has happened", "Error", MessageBoxEx.MessageBoxExButton.Ok,
                            MessageBoxEx.IconType.Error, null);
                        // IsActive is still restored after a failure so that later detail requests
                        // are accepted; the list keeps its previous value.
                        IsActive = IsActivated;
                    }));
                }
                finally
                {
                    // Runs on the worker thread before the queued dispatcher work has necessarily
                    // executed, so loading may clear before the list appears.
                    IsLoading = false;
                }
            });
            task.Start();
        }

        private void ShowProductSubscriptionServiceInfo(object parameter)
        {
            if (parameter == null)
                return;
            // Command parameter must be a boxed int that is a defined
            // ProductSubscriptionServiceEnum value; anything else is ignored.
            if (!(parameter is int))
                return;

            // For example, 3 passes this step only if 3 is a value of
            // ProductSubscriptionServiceEnum; otherwise the method returns before IsLoading is
            // set.
            int serviceId = (int)parameter;
            if (!Enum.IsDefined(typeof(ProductSubscriptionServiceEnum), serviceId))
                return;

            // Set on the calling thread and cleared by the worker task's finally block.
            IsLoading = true;

            Task task = new Task(() =>
            {
                try
                {
                    ProductSubscriptionServiceFullInfoViewModel subscriptionServiceFullInfo = null;

                    if (_subscriptionServicesSubModel != null)
                        subscriptionServiceFullInfo = _subscriptionServicesSubModel.GetVesselProductSubscriptionServiceFullInfo(_vesselViewModel.VesselModel.VesselDetail.Id.GetValueOrDefault(), serviceId);

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (subscriptionServiceFullInfo == null)
                        {
                            MessageBoxEx.ShowDialog("Unknown error has happened", "Error", MessageBoxEx.MessageBoxExButton.Ok,
                                MessageBoxEx.IconType.Error, null);
                            // On failure the current selection is left as it was, and the IsActive
                            // check is not reached.
                            return;
                        }

                        // Result arriving after deactivation is dropped so a closed view does not
                        // reopen details.
                        if (!IsActive)
                            return;

                        // Report retrieval is passed as a delegate so the details view can request
                        // reports without owning the sub-model.
                        SelectedProductSubscriptionService = (new ProductSubscriptionServiceViewModel(_vesselViewModel, subscriptionServiceFullInfo, _subscriptionServicesSubModel.GetVesselProductSubscriptionReport));
                        // Activated right after assignment, so CloseSubscriptionFullInfo later
                        // sees IsActivated and can deactivate it.
                        SelectedProductSubscriptionService.Activate();
                    }));
                }
                catch (Exception)
                {
                    // Only reports the error; the selection and IsActive are left unchanged.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        MessageBoxEx.ShowDialog("Unknown error has happened", "Error", MessageBoxEx.MessageBoxExButton.Ok,
                            MessageBoxEx.IconType.Error, null);
                    }));
                }
                finally
                {
                    IsLoading = false;
                }
            });
            task.Start();
        }

        /// <summary>
        /// Same path as deactivation, but the view itself stays active and can open another
        /// service.
        /// </summary>
        private void BackToSubscriptionServices(object parameter)
        {
            CloseSubscriptionFullInfo();
        }

        private void CloseSubscriptionFullInfo()
        {
            // Only an activated details view is deactivated and cleared; an inactive one stays
            // selected.
            if (SelectedProductSubscriptionService != null &&
                SelectedProductSubscriptionService.IsActivated)
            {
                Action action;
                // Reactivation action is discarded because the details view is dropped.
                SelectedProductSubscriptionService.Deactivate(null, out action);
                // Raising the change to null lets the bound view return to the service list.
                SelectedProductSubscriptionService = null;
            }
        }

        #endregion
    }
}
