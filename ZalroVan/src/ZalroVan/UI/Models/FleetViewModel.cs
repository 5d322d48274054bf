/*
 * Maintains the fleet tree shown in a WPF view and runs the fleet report commands for it. Each
 * FleetUpdated event from UserConfigurationManager stores the fleet in _currentFleetInfo and
 * rebuilds the tree, either grouped by customer or as one flat "My Fleet" node. The rebuild copies
 * selection and expansion state from the old tree, then publishes the single root through
 * FleetItems. Report commands take a customer id, fetch data on a background Task and open a
 * dialog through the application dispatcher. FleetController must be assigned before a fleet
 * update arrives, because the rebuild resets its loading flags.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using ZalroVan.AccountManagement;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;
using ZalroVan.UI.Controllers;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Panels.VesselInfo.Reports.FleetReport;

#endregion

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Implements INotifyPropertyChanged so bindings follow FleetItems, FleetController and the
    /// busy and report flags. VesselSelected passes a vessel id to listeners.
    /// </summary>
    internal class FleetViewModel : INotifyPropertyChanged
    {
        private List<object> _fleetItems;
        private bool _isGeneratingReport;
        private bool _isShowImoNumbers;
        private bool _isBusy;

        /// <summary>
        /// The last fleet received from FleetUpdated. Every rebuild starts from it, and
        /// SetFavoriteState and SelectVessel search its Vessels list instead of the displayed tree.
        /// </summary>
        private UserConfigurationManager.FleetInfo _currentFleetInfo;
        /// <summary>
        /// Assigned from outside through the FleetController property. UpdateFleet does nothing
        /// while it is null, and the tree rebuild dereferences it without a check.
        /// </summary>
        private FleetController _fleetController;

        private readonly DelegateCommand _updateFleetCommand;
        private readonly DelegateCommand _fleetDataUpdateReportCommand;
        private readonly DelegateCommand _fleetProductReportCommand;
        private readonly DelegateCommand _fleetAdpAenpReportCommand;
        private readonly DelegateCommand _fleetOperationalReportCommand;
        private readonly DelegateCommand _fleetNoonReportCommand;
        private readonly DelegateCommand _fleetCostReportCommand;
        private readonly DelegateCommand _vesselStatusReportCommand;
        private readonly DelegateCommand _setFavoriteStateCommand;
        private readonly DelegateCommand _selectVesselCommand;

        public event VesselSelectedEventHandler VesselSelected;
        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand UpdateFleetCommand => _updateFleetCommand;

        public ICommand FleetDataUpdateReportCommand => _fleetDataUpdateReportCommand;

        public ICommand FleetProductReportCommand => _fleetProductReportCommand;

        public ICommand FleetAdpAenpReportCommand => _fleetAdpAenpReportCommand;

        public ICommand FleetOperationalReportCommand => _fleetOperationalReportCommand;

        public ICommand FleetNoonReportCommand => _fleetNoonReportCommand;

        public ICommand FleetCostReportCommand => _fleetCostReportCommand;

        public ICommand VesselStatusReportCommand => _vesselStatusReportCommand;

        public ICommand SetFavoriteStateCommand => _setFavoriteStateCommand;

        public ICommand SelectVesselCommand => _selectVesselCommand;

        /// <summary>
        /// The event sources are singletons, so the handlers are attached through WeakEventManager.
        /// The sources then hold no strong reference to this view model.
        /// </summary>
        public FleetViewModel()
        {
            WeakEventManager<UserConfigurationManager, UserConfigurationManager.FleetInfo>.AddHandler(
                UserConfigurationManager.Instance, "FleetUpdated", OnFleetUpdated);
            WeakEventManager<AuthenticationManager, EventArgs>.AddHandler(
                AuthenticationManager.Instance, "LoggingOut", OnLogOut);

            _updateFleetCommand = new DelegateCommand(UpdateFleet);
            _fleetDataUpdateReportCommand = new DelegateCommand(FleetDataUpdateReport);
            _fleetProductReportCommand = new DelegateCommand(FleetProductReport);
            _fleetAdpAenpReportCommand = new DelegateCommand(FleetAdpAenpReport);
            _fleetOperationalReportCommand = new DelegateCommand(FleetOperationalReport);
            _fleetNoonReportCommand = new DelegateCommand(FleetNoonReport);
            _fleetCostReportCommand = new DelegateCommand(FleetCostReport);
            _vesselStatusReportCommand = new DelegateCommand(VesselStatusReport);
            _setFavoriteStateCommand = new DelegateCommand(SetFavoriteState);
            _selectVesselCommand = new DelegateCommand(SelectVessel);

            // The IMO flag is read once here as a starting value. Later changes arrive through the
            // SettingsToolsState handler below.
            _isShowImoNumbers = CurrentConfiguration.Instance.SettingsToolsState.IsShowImoNumbers;

            WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>.AddHandler(
                CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged", (sender, args) =>
            {
                // Don't have to update FleetItems here, it's done inside UpdateInternalFleet as well...
                if (args.PropertyName == "IsNotGroupVessels" ||
                    args.PropertyName == "IsShowCustomersWithoutVessels")
                {
                    // Grouping and empty-customer settings change the tree's shape, so any
                    // selection is cleared first. The tree is then rebuilt from _currentFleetInfo,
                    // which does nothing if no fleet has arrived yet.
                    ClearSelection(null);
                    UpdateInternalFleet();
                } else if (args.PropertyName == "IsShowImoNumbers")
                {
                    IsShowImoNumbers = CurrentConfiguration.Instance.SettingsToolsState.IsShowImoNumbers;
                }
            });

            // A guest gets an empty list at once instead of waiting for a fleet. FleetController
            // is still null at this point, so the UpdateValues call in the setter does nothing.
            if (CurrentConfiguration.Instance.CurrentUser != null &&
                CurrentConfiguration.Instance.CurrentUser.IsGuest)
            {
                FleetItems = new List<object>();
            }

        }

        /// <summary>
        /// The setter always raises PropertyChanged, even when the same controller is assigned
        /// again.
        /// </summary>
        public FleetController FleetController
        {
            get => _fleetController;
            set
            {
                _fleetController = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// After a rebuild this list holds exactly one element, the root FleetCustomerViewModel,
        /// and other methods read it as FleetItems[0]. The private setter pushes the visibility
        /// filter to the controller before notifying bindings.
        /// </summary>
        public List<object> FleetItems
        {
            get => _fleetItems;
            private set
            {
                _fleetItems = value;
                UpdateValues();
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Stored on the UserConfigurationManager singleton, not in a field. Only a real change
        /// clears the selection, rebuilds the tree in favorites or normal mode, and notifies.
        /// </summary>
        public bool IsShowFavoriteVessels
        {
            get => UserConfigurationManager.Instance.IsShowFavoriteVessels;
            set
            {
                if (UserConfigurationManager.Instance.IsShowFavoriteVessels != value)
                {
                    UserConfigurationManager.Instance.IsShowFavoriteVessels = value;
                    ClearSelection(null);
                    UpdateInternalFleet();
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsShowImoNumbers
        {
            get => _isShowImoNumbers;
            set
            {
                if (_isShowImoNumbers == value) return;
                _isShowImoNumbers = value;
                RaisePropertyChanged();
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value) return;
                _isBusy = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Unlike IsBusy, this raises PropertyChanged on every set. The report tasks set it from a
        /// pool thread in their finally blocks, so those notifications come from that thread.
        /// </summary>
        public bool IsGeneratingReport
        {
            get => _isGeneratingReport;
            set
            {
                _isGeneratingReport = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The parameter must be a boxed int customer id. The cast runs before the Task is created,
        /// so a wrong type throws here and not in the task's error handler.
        /// </summary>
        private void FleetDataUpdateReport(object parameter)
        {
            var customerId = (int) parameter;

            // Set on the calling thread before the task starts, so bindings see the report as
            // running at once. The finally block resets it whether the report was empty, failed or
            // succeeded.
            IsGeneratingReport = true;

            var task = new Task(() =>
            {
                try
                {
                    var updateStatusReport = UserConfigurationManager.Instance.GetFleetUpdateStatusReport(customerId);

                    // Both a null report and a report with zero nodes count as empty. Both show
                    // the same message and no dialog.
                    if (updateStatusReport?.Nodes == null || updateStatusReport.Nodes.Count < 1)
                    {
                        MessageBoxEx.ShowDialog("No data available", "");
                    }
                    else
                    {
                        // The task body runs on a pool thread. The report window is created and
                        // shown on the application dispatcher, and BeginInvoke returns without
                        // waiting, so IsGeneratingReport becomes false before the user closes the
                        // dialog.
                        if (!Application.Current.CheckAccess())
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                var panel = new FleetDataUpdateReport(updateStatusReport)
                                {
                                    Title = "Fleet Data Update Report"
                                };
                                panel.ShowDialog();
                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxEx.ShowDialog($"Failed to retrieve fleet data update report: {ex.Message}", "Error",
                        MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    Logger.Log(Logger.LoggingType.Error, "[FleetViewModel.FleetDataUpdateReport]", string.Empty, ex);
                }
                finally
                {
                    IsGeneratingReport = false;
                }
            });

            task.Start();
        }

        /// <summary>
        /// Follows the same pattern as FleetDataUpdateReport: a boxed int customer id, a background
        /// fetch, an empty check on Nodes, and a dialog queued on the dispatcher.
        /// </summary>
        private void FleetProductReport(object parameter)
        {
            var customerId = (int) parameter;

            IsGeneratingReport = true;

            var task = new Task(() =>
            {
                try
                {
                    var reportData = UserConfigurationManager.Instance.GetFleetSubscriptionsAndProductsReport(customerId);

                    if (reportData?.Nodes == null || reportData.Nodes.Count < 1)
                    {
                        MessageBoxEx.ShowDialog("No data available", "");
                    }
                    else
                    {
                        if (!Application.Current.CheckAccess())
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                var panel = new FleetProductReport(reportData)
                                {
                                    Title = "Fleet Product and Subscription Report"
                                };
                                panel.ShowDialog();
                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxEx.ShowDialog($"Failed to retrieve fleet product report: {ex.Message}", "Error",
                        MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    Logger.Log(Logger.LoggingType.Error, "[FleetViewModel.FleetProductReport]", string.Empty, ex);
                }
                finally
                {
                    IsGeneratingReport = false;
                }
            });

            task.Start();
        }

        /// <summary>
        /// Follows the same background-fetch pattern as the other customer reports, using the
        /// ADP/AENP report data.
        /// </summary>
        private void FleetAdpAenpReport(object parameter)
        {
            var customerId = (int) parameter;

            IsGeneratingReport = true;

            var task = new Task(() =>
            {
                try
                {
                    var reportInfo = UserConfigurationManager.Instance.GetFleetAdpAenpReport(customerId);

                    if (reportInfo?.Nodes == null || reportInfo.Nodes.Count < 1)
                    {
                        MessageBoxEx.ShowDialog("No data available", "");
                    }
                    else
                    {
                        if (!Application.Current.CheckAccess())
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                var panel = new FleetAdpAenpReport(reportInfo)
                                {
                                    Title = "Fleet ADP/AENP Report"
                                };
                                panel.ShowDialog();
                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxEx.ShowDialog($"Failed to retrieve adp and enp report: {ex.Message}", "Error",
                        MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    Logger.Log(Logger.LoggingType.Error, "[FleetViewModel.FleetProductReport]", string.Empty, ex);
                }
                finally
                {
                    IsGeneratingReport = false;
                }
            });

            task.Start();
        }

        /// <summary>
        /// This report first asks for a period. The fetch starts only from the dialog's Closed
        /// handler, and only when DialogResult is true. A null DialogResult (closed without a
        /// choice) counts as cancel, so IsGeneratingReport is never set.
        /// </summary>
        private void FleetOperationalReport(object parameter)
        {
            var customerId = (int) parameter;

            var ch = new PeriodSelectionDialog("Choose Operational Report Parameters");

            ch.Closed += (o2, args2) =>
            {
                if (!ch.DialogResult.GetValueOrDefault()) return;

                IsGeneratingReport = true;

                var task = new Task(() =>
                {
                    try
                    {
                        // PeriodStart and PeriodEnd are read from the closed dialog instance
                        // captured by the lambda. The same values feed the request, the panel and
                        // its title.
                        var portalFleetProductReport = UserConfigurationManager.Instance.GetFleetOperationalReport(customerId, ch.PeriodStart, ch.PeriodEnd);

                        if (portalFleetProductReport?.Nodes == null || portalFleetProductReport.Nodes.Count == 0)
                        {
                            MessageBoxEx.ShowDialog("No data found", "Error",
                                MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info);
                            // Returning inside the try still runs the finally block, so the
                            // generating flag is cleared on the empty path too.
                            return;
                        }

                        if (!Application.Current.CheckAccess())
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                var panel = new FleetOperationalReport(portalFleetProductReport, ch.PeriodStart, ch.PeriodEnd)
                                {
                                    Title = $"Fleet Operational Report ({ch.PeriodStart:dd-MMM-yyyy}  -  {ch.PeriodEnd:dd-MMM-yyyy})"
                                };
                                panel.ShowDialog();
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.ShowDialog($"Failed to retrieve operational report: {ex.Message}", "Error",
                            MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        Logger.Log(Logger.LoggingType.Error, "[FleetViewModel.FleetProductReport]", string.Empty, ex);
                    }
                    finally
                    {
                        IsGeneratingReport = false;
                    }
                });
                task.Start();
            };
            ch.ShowDialog();
        }

        /// <summary>
        /// Works like FleetOperationalReport, but the dialog supplies only PeriodStart, which is
        /// the one date sent to GetFleetNoonReport and shown in the title.
        /// </summary>
        private void FleetNoonReport(object parameter)
        {
            var customerId = (int) parameter;

            var ch = new ChooseFleetNoonReportParameters();

            ch.Closed += (o2, args2) =>
            {
                if (!ch.DialogResult.GetValueOrDefault()) return;

                IsGeneratingReport = true;

                var task = new Task(() =>
                {
                    try
                    {
                        var portalVesselViewModel = UserConfigurationManager.Instance.GetFleetNoonReport(customerId, ch.PeriodStart);

                        if (portalVesselViewModel?.Nodes == null || portalVesselViewModel?.Nodes.Count <= 0)
                        {
                            MessageBoxEx.ShowDialog("No data found", "Error",
                                MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info);
                        }
                        else
                        {
                            if (!Application.Current.CheckAccess())
                            {
                                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    var panel = new FleetNoonReport(portalVesselViewModel)
                                    {
                                        Title = $"Fleet Noon Report ({ch.PeriodStart:dd-MMM-yyyy})",
                                    };
                                    panel.ShowDialog();
                                }));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.ShowDialog($"Failed to retrieve noon report: {ex.Message}", "Error",
                            MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        Logger.Log(Logger.LoggingType.Error, "[FleetViewModel.FleetNoonReport]", string.Empty, ex);
                    }
                    finally
                    {
                        IsGeneratingReport = false;
                    }
                });
                task.Start();
            };
            ch.ShowDialog();
        }

        /// <summary>
        /// Unlike the other reports, the raw nodes are converted by ProcessFleetCostReportNodes
        /// before display. The empty check applies to the converted list, and the report's
        /// ReportData is passed to the panel unchanged.
        /// </summary>
        private void FleetCostReport(object parameter)
        {
            var customerId = (int) parameter;

            IsGeneratingReport = true;

            var task = new Task(() =>
            {
                try
                {
                    var reportInfo = UserConfigurationManager.Instance.GetFleetCostReport(customerId);

                    // A null report or null Nodes reaches the converter as null and comes back as
                    // null, which then shows "No data available".
                    var nodes = ProcessFleetCostReportNodes(reportInfo?.Nodes);

                    if (nodes == null || nodes.Count < 1)
                    {
                        MessageBoxEx.ShowDialog("No data available", "");
                    }
                    else
                    {
                        if (!Application.Current.CheckAccess())
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                var panel = new FleetCostReport(nodes, reportInfo?.ReportData)
                                {
                                    Title = "Fleet Cost Report"
                                };
                                panel.ShowDialog();
                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxEx.ShowDialog($"Failed to retrieve cost report: {ex.Message}", "Error",
                        MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    Logger.Log(Logger.LoggingType.Error, "[FleetViewModel.FleetCostReport]", string.Empty, ex);
                }
                finally
                {
                    IsGeneratingReport = false;
                }
            });

            task.Start();
        }

        /// <summary>
        /// Downloads the report as bytes and opens it as an .xlsx file. No dialog of this view
        /// model is involved.
        /// </summary>
        private void VesselStatusReport(object parameter)
        {
            var customerId = (int) parameter;

            IsGeneratingReport = true;

            var task = new Task(() =>
            {
                try
                {
                    string filePath = null;
                    var data = UserConfigurationManager.Instance.GetVesselStatusReportData(customerId);
                    if (data != null)
                    {
                        string tempFolder = UserConfigurationManager.Instance.GetTempFolderPath();
                        // The loop finds the first unused file name in the temp folder. Starting
                        // from -1, the first pass tries "VesselStatusReport.xlsx". If that exists,
                        // the next pass tries "VesselStatusReport (1).xlsx", then "(2)", and so
                        // on.
                        int extraIndex = -1;
                        do
                        {
                            extraIndex++;
                            filePath = tempFolder + @"\" + "VesselStatusReport" + ((0 < extraIndex) ? " (" + extraIndex.ToString() + ")" : string.Empty) + ".xlsx";

                        } while (File.Exists(filePath));

                        File.WriteAllBytes(filePath, data);
                    }

                    // filePath stays null only when no data came back. Any write failure throws
                    // into the catch instead of reaching this check.
                    if (string.IsNullOrEmpty(filePath))
                    {
                        MessageBoxEx.ShowDialog("Failed to load report file", "Error",
                            MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    }
                    else
                    {
                        // Passes the written file's path to Process.Start.
                        System.Diagnostics.Process.Start(filePath);
                    }

                }
                catch (Exception ex)
                {
                    MessageBoxEx.ShowDialog($"Failed to retrieve Vessel status report: {ex.Message}", "Error",
                        MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    Logger.Log(Logger.LoggingType.Error, "[FleetViewModel.VesselStatusReport]", string.Empty, ex);
                }
                finally
                {
                    IsGeneratingReport = false;
                }
            });

            task.Start();
        }

        /// <summary>
        /// Serves both as the command handler and as a public call. Calls are ignored while no
        /// controller is set, while it is loading, or while a favorite toggle holds IsBusy.
        /// </summary>
        public void UpdateFleet(object parameter)
        {
            if (FleetController == null) return;
            if (FleetController.IsLoadingData || IsBusy) return;

            // Offline there is no current user; the controller then loads the vessel of the device.
            if (UserConfigurationManager.Instance.CurrentUser?.IsAdmin == true || UserConfigurationManager.Instance.CurrentUser?.IsSales == true)
            {
                FleetController.OpenFleetFilter();
            }
            else
            {
                FleetController.Initialize();
            }
        }

        /// <summary>
        /// Handler for the weak FleetUpdated subscription. Storing the fleet first lets the
        /// settings and favorite handlers rebuild from it later.
        /// </summary>
        private void OnFleetUpdated(object sender, UserConfigurationManager.FleetInfo fleetInfo)
        {
            _currentFleetInfo = fleetInfo;
            UpdateInternalFleet();
        }

        /// <summary>
        /// Chooses between two shapes. With IsNotGroupVessels or favorites mode on, every vessel in
        /// the customer tree is gathered under one synthetic "My Fleet" node with id 0. Otherwise
        /// the received customer tree is filtered in place and used directly.
        /// </summary>
        private void UpdateInternalFleet()
        {
            if (_currentFleetInfo == null) return;

            if (CurrentConfiguration.Instance.SettingsToolsState.IsNotGroupVessels || IsShowFavoriteVessels)
            {
                var myFleetNode = new FleetCustomerViewModel(new CustomerViewModel
                {
                    Name = "My Fleet",
                    Id = 0,
                    ParentId = 0,
                    CanEditUsers = false
                })
                {
                    IsExpanded = true
                };

                var vesselsInTree = VesselsInTree(_currentFleetInfo.RootCustomer);

                // Favorites mode keeps only vessels whose Vessel is non-null and marked favorite.
                // In normal mode the list is copied unfiltered, so the sort below reads
                // v.Vessel.Name on every entry.
                var allVessels = IsShowFavoriteVessels
                    ? vesselsInTree.Where(x => x.Vessel != null && x.Vessel.IsFavorite).ToList()
                    : vesselsInTree.ToList();

                // Sorted by vessel name with invariant-culture comparison, so the flat list's
                // order does not depend on the user's locale.
                allVessels.Sort((v1, v2) => StringComparer.InvariantCulture.Compare(v1.Vessel.Name, v2.Vessel.Name));

                myFleetNode.Vessels.AddRange(allVessels);

                myFleetNode.FixSubItems();
                myFleetNode.FilterSubItems(true);

                // The synthetic tree is wrapped in a new FleetInfo that keeps the original Vessels
                // list. _currentFleetInfo itself is never replaced, so the next rebuild starts
                // again from the received customer tree.
                UpdateInternalFleet(new UserConfigurationManager.FleetInfo(_currentFleetInfo.Vessels, myFleetNode));
            }
            else
            {
                _currentFleetInfo?.RootCustomer?.FilterSubItems(CurrentConfiguration.Instance.SettingsToolsState.IsShowCustomersWithoutVessels);
                UpdateInternalFleet(_currentFleetInfo);
            }
        }

        /// <summary>
        /// Moves UI state from the displayed tree to the new one before swapping it in. The
        /// selected vessel is matched by vessel id, with a null id treated as 0. The selected and
        /// expanded customers are matched by CustomerId. Entries with no match in the new tree are
        /// dropped.
        /// </summary>
        private void UpdateInternalFleet(UserConfigurationManager.FleetInfo fleetInfo)
        {
            if(FleetItems != null && 0 < FleetItems.Count)
            {
                var existingRootCustomer = FleetItems[0] as FleetCustomerViewModel;
                var existingCustomers = CustomersInTree(existingRootCustomer).ToList();
                var existingVessels = VesselsInTree(existingRootCustomer).ToList();
                var newCustomers = CustomersInTree(fleetInfo.RootCustomer).ToList();
                var newVessels = VesselsInTree(fleetInfo.RootCustomer).ToList();

                var selectedVessel = existingVessels.FirstOrDefault(v => v.IsSelected);
                if (selectedVessel != null)
                {
                    var newVessel = newVessels.FirstOrDefault(v => v.Vessel.Id.GetValueOrDefault() == selectedVessel.Vessel.Id.GetValueOrDefault());
                    if (newVessel != null)
                        newVessel.IsSelected = true;
                }

                // This query is lazy. It is evaluated over the old tree's customer list in the
                // foreach below, which only sets flags on the new tree.
                var expandedCustomers = existingCustomers.Where(c => c.IsExpanded);
                var selectedCustomer = existingCustomers.FirstOrDefault(c => c.IsSelected);
                if (selectedCustomer != null)
                {
                    var newCustomer = newCustomers.FirstOrDefault(c => c.CustomerId == selectedCustomer.CustomerId);
                    if (newCustomer != null)
                        newCustomer.IsSelected = true;
                }

                foreach (var expandedCustomer in expandedCustomers)
                {
                    var newCustomer = newCustomers.FirstOrDefault(c => c.CustomerId == expandedCustomer.CustomerId);
                    if (newCustomer != null)
                        newCustomer.IsExpanded = true;
                }
            } else if (fleetInfo.RootCustomer != null)
            {
                fleetInfo.RootCustomer.IsExpanded = true;
            }
            // Assigning FleetItems runs UpdateValues and notifies bindings. The controller's two
            // loading flags are cleared only afterwards, so UpdateFleet stays blocked until the
            // new tree is published.
            FleetItems = new List<object> {fleetInfo.RootCustomer};
            FleetController.IsLoadingData = false;
            FleetController.IsManualLoadData = false;
        }

        /// <summary>
        /// Walks the customers depth-first in pre-order, starting with the node passed in. The node
        /// must not be null, because its SubCustomers are read as soon as the sequence is
        /// enumerated.
        /// </summary>
        public static IEnumerable<FleetCustomerViewModel> CustomersInTree(FleetCustomerViewModel treeNode)
        {
            yield return treeNode;
            foreach (var c in treeNode.SubCustomers)
            {
                foreach (var g in CustomersInTree(c))
                {
                    yield return g;
                }
            }
        }

        /// <summary>
        /// Yields each node's own vessels before descending into its sub-customers. For example, a
        /// root with vessel A and a sub-customer holding vessel B yields A, then B.
        /// </summary>
        public static IEnumerable<FleetVesselViewModel> VesselsInTree(FleetCustomerViewModel treeNode)
        {
            foreach (var leafNode in treeNode.Vessels) yield return leafNode;
            foreach (var c in treeNode.SubCustomers)
            {
                foreach (var g in VesselsInTree(c))
                {
                    yield return g;
                }
            }
        }

        /// <summary>Raises the <see cref="PropertyChanged" /> event.</summary>
        /// <param name="propertyName">Name of the property</param>
        protected virtual void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Forwards the id given to SelectVessel. Listeners receive it even when no matching vessel
        /// was found.
        /// </summary>
        protected virtual void RaiseVesselSelected(int vesselid)
        {
            VesselSelected?.Invoke(vesselid);
        }

        /// <summary>
        /// On logout, the fleet and logout subscriptions and the selected-vessel hook are removed,
        /// and the tree is cleared. Only the backing field is set here, so no PropertyChanged is
        /// raised and UpdateValues does not run.
        /// </summary>
        private void OnLogOut(object sender, EventArgs e)
        {
            WeakEventManager<UserConfigurationManager, UserConfigurationManager.FleetInfo>.RemoveHandler(
                UserConfigurationManager.Instance, "FleetUpdated", OnFleetUpdated);
            WeakEventManager<AuthenticationManager, EventArgs>.RemoveHandler(
                AuthenticationManager.Instance, "LoggingOut", OnLogOut);
            UnsubscribeSelectedVessel();
            _fleetItems = null;
        }

        /// <summary>
        /// Converts the cost nodes recursively. Null input gives null, and an empty list gives an
        /// empty list. Each output node holds per-month totals merged across all currency keys. Its
        /// sub-nodes are one leaf per currency key, followed by the converted CastedSubNodes.
        /// </summary>
        private static List<CostInfoNode2> ProcessFleetCostReportNodes(IList<CostInfoNodeViewModel> nodes)
        {
            if (nodes == null) return null;

            var root = new List<CostInfoNode2>();

            foreach (var node in nodes)
            {
                var nodeCosts = new CostMonth3[node.Costs.Count];
                var currencyTotalCosts = new Dictionary<string, List<CostMonth3>>();

                // Worked example for one month: CurrencyAmounts {"A": {x:1, y:2}, "B": {x:3}}
                // gives the node a month total {x:4, y:2}. The leaf list for "A" gains {x:1, y:2}
                // and the leaf list for "B" gains {x:3}. A null amount counts as 0.
                for (var i = 0; i < node.Costs.Count; i++)
                {
                    var monthCosts = node.Costs[i];
                    var totalMonthCost = new Dictionary<string, double>();
                    foreach (var kvp in monthCosts.CurrencyAmounts)
                    {
                        var currency = kvp.Key;
                        AddCurrencyAmounts(kvp.Value, ref totalMonthCost);
                        if (!currencyTotalCosts.TryGetValue(currency, out var costs))
                        {
                            // A leaf list is created the first time a currency key appears. A leaf
                            // therefore has entries only for months where its key appears and can
                            // be shorter than nodeCosts.
                            currencyTotalCosts[currency] = costs = new List<CostMonth3>();
                        }
                        costs.Add(new CostMonth3
                        {
                            Month = monthCosts.Month.GetValueOrDefault(),
                            CurrencyAmounts = kvp.Value.ToDictionary(x => x.Key, x => x.Value.GetValueOrDefault())
                        });
                    }

                    nodeCosts[i] = new CostMonth3
                    {
                        Month = monthCosts.Month.GetValueOrDefault(),
                        CurrencyAmounts = totalMonthCost
                    };
                }

                // Leaf nodes come out in the dictionary's enumeration order and are tagged
                // InfoLeaf. The converted child nodes are appended after them, so leaves always
                // come first among SubNodes.
                var subNodesNodes = new List<CostInfoNode2>(currencyTotalCosts.Select(i => new CostInfoNode2
                {
                    Name = i.Key,
                    Costs = i.Value.ToArray(),
                    NodeType = OverviewInfoNodeType.InfoLeaf
                }));

                if (node.CastedSubNodes != null && 0 < node.CastedSubNodes.Count)
                {
                    var subNodes = ProcessFleetCostReportNodes(node.CastedSubNodes);
                    if (subNodes != null)
                    {
                        subNodesNodes.AddRange(subNodes);
                    }
                }

                root.Add(new CostInfoNode2
                {
                    Name = node.Name,
                    NodeType = (OverviewInfoNodeType) node.Type.GetValueOrDefault(),
                    Costs = nodeCosts,
                    SubNodes = subNodesNodes.Select(n => (InfoNodeBase)n).ToArray()
                });
            }

            return root;
        }

        /// <summary>
        /// Adds every entry of operand2 into operand1. Existing keys accumulate, new keys are
        /// created, and null values count as 0. For example, {x:4} plus {x:1, z:null} gives {x:5,
        /// z:0}.
        /// </summary>
        private static void AddCurrencyAmounts(IDictionary<string,double?> operand2, ref Dictionary<string, double> operand1)
        {
            foreach (var kvp2 in operand2)
            {
                if (operand1.ContainsKey(kvp2.Key))
                {
                    operand1[kvp2.Key] += kvp2.Value.GetValueOrDefault();
                }
                else
                {
                    operand1[kvp2.Key] = kvp2.Value.GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Deselects every selected customer and vessel in the displayed tree. The parameter may
        /// name one customer or one vessel to keep selected, matched by CustomerId or vessel id.
        /// All shown callers pass null, which clears everything.
        /// </summary>
        private void ClearSelection(object parameter)
        {
            if (FleetItems == null || FleetItems.Count <= 0) return;

            var rootCustomer = (FleetItems[0] as FleetCustomerViewModel);
            var exceptOneCustomer = (parameter as FleetCustomerViewModel);
            // The tree is copied to a list before filtering, so the walk runs over a snapshot
            // while IsSelected flags change.
            foreach (var customer in CustomersInTree(rootCustomer).ToList().Where(c => c.IsSelected))
            {
                if(exceptOneCustomer != null)
                {
                    if (customer.CustomerId == exceptOneCustomer.CustomerId) continue;
                }

                customer.IsSelected = false;
            }

            var exceptOneVessel = (parameter as FleetVesselViewModel);
            foreach (var vessel in VesselsInTree(rootCustomer).ToList().Where(c => c.IsSelected))
            {
                if (exceptOneVessel != null)
                {
                    if (vessel.Vessel.Id.GetValueOrDefault() == exceptOneVessel.Vessel.Id.GetValueOrDefault()) continue;
                }

                vessel.IsSelected = false;
            }
        }

        /// <summary>
        /// Sends the controller a visibility test. A vessel view model passes when it and its
        /// Vessel are non-null. In favorites mode it must also be a favorite.
        /// </summary>
        private void UpdateValues()
        {
            FleetController?.UpdateState(viewModel => viewModel != null && viewModel.Vessel != null &&
                                                      (IsShowFavoriteVessels
                                                          ? viewModel.Vessel.IsFavorite
                                                          : true));
        }

        /// <summary>
        /// Ignores any parameter that is not a boxed int vessel id. The lookup and toggle run on a
        /// background Task while IsBusy holds off UpdateFleet.
        /// </summary>
        private void SetFavoriteState(object parameter)
        {
            if (!(parameter is int vesselId)) return;

            IsBusy = true;
            
            var task = new Task(() =>
            {
                try
                {
                    // The vessel is looked up in the received fleet's Vessels list, so a vessel
                    // hidden from the current tree can still be toggled.
                    var vessel = _currentFleetInfo?.Vessels?.FirstOrDefault(v => v.Vessel != null && v.Vessel.Id.GetValueOrDefault() == vesselId);

                    if (vessel != null && vessel.Vessel != null)
                    {
                        var newFavoriteState = !vessel.Vessel.IsFavorite;

                        // The new state is the inverse of the current IsFavorite.
                        // SetIsFavoriteState applies it to the vessel view model.
                        vessel.SetIsFavoriteState(newFavoriteState);

                        // The rebuild runs on the UI thread, where the tree is read and replaced.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // Invoke waits for the UI thread, so IsBusy is cleared only after the
                            // rebuild finishes. Unhooking the selected vessel first means its
                            // IsFavorite notifications no longer trigger rebuilds until
                            // SelectVessel runs again.
                            UnsubscribeSelectedVessel();
                            UpdateInternalFleet();
                        }));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    IsBusy = false;
                }
            });
            
            task.Start();
        }

        /// <summary>
        /// Ignores any parameter that is not a boxed int. When a fleet is loaded, the
        /// selected-vessel hook moves from the old vessel to the vessel with this id, or is cleared
        /// if none matches. The event is raised either way.
        /// </summary>
        private void SelectVessel(object parameter)
        {
            if (!(parameter is int vesselId)) return;
            
            if(_currentFleetInfo != null)
            {
                var vessel = _currentFleetInfo?.Vessels?.FirstOrDefault(v => v.Vessel != null && v.Vessel.Id.GetValueOrDefault() == vesselId);
                UnsubscribeSelectedVessel();
                _selectedVessel = vessel != null && vessel.Vessel != null ? vessel.Vessel : null;
                if (_selectedVessel != null)
                {
                        _selectedVessel.PropertyChanged += OnSelectedVesselPropertyChanged;
                }
            }
            RaiseVesselSelected(vesselId);
        }

        /// <summary>
        /// Detaches the favorite-change handler and forgets the vessel. SelectVessel,
        /// SetFavoriteState and logout call it before the selection changes.
        /// </summary>
        private void UnsubscribeSelectedVessel()
        {
            if (_selectedVessel != null)
            {
                _selectedVessel.PropertyChanged -= OnSelectedVesselPropertyChanged;
            }
            _selectedVessel = null;
        }

        /// <summary>
        /// The one vessel whose PropertyChanged is currently hooked. It is set only by
        /// SelectVessel.
        /// </summary>
        private VesselBaseDataViewModel _selectedVessel;

        /// <summary>
        /// Only a change named "IsFavorite" on the selected vessel rebuilds the tree, so favorites
        /// mode can drop or add that vessel. All other property changes are ignored.
        /// </summary>
        private void OnSelectedVesselPropertyChanged(object o, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if("IsFavorite" != propertyChangedEventArgs.PropertyName) return;
            UpdateInternalFleet();
        }

        /// <summary>
        /// The argument is the vessel id passed to SelectVessel.
        /// </summary>
        public delegate void VesselSelectedEventHandler(int vesselId);
    }
}
