/*
 * Extends a route view model with licensing data for one vessel and route, which is fetched on
 * demand, and adds tree-style selection flags and a tooltip that summarizes the licensing status.
 * UpdateLicensingData hands a request to LicensingDataLoadManager along with a callback, and that
 * callback stores the result. IsLoadingLicensingData and IsLicensingDataLoaded together decide
 * whether a new request may start. ResetLicensingData either cancels a running request or clears
 * loaded data so that a later update fetches it again. Each bool setter raises PropertyChanged
 * only when the value actually changes.
 */
using System;
using ZalroVan.BL.Ordering;
using ZalroVan.BL.Routes;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Converters;

namespace ZalroVan.UI.Models
{
    internal class RouteViewModelForLicensing2 : RouteViewModel
    {
        /// <summary>
        /// The vessel ID is paired with the route ID for both the load request and its
        /// cancellation.
        /// </summary>
        public RouteViewModelForLicensing2(RouteModel routeModel, int vesselId) : base(routeModel)
        {
            _vesselId = vesselId;
        }

        public bool IsExpanded { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged("IsSelected");
                }
            }
        }

        public bool IsLoadingLicensingData
        {
            get { return _isLoadingLicensingData; }
            set
            {
                if (_isLoadingLicensingData != value)
                {
                    _isLoadingLicensingData = value;
                    RaisePropertyChanged("IsLoadingLicensingData");
                }
            }
        }

        public bool IsInSelection
        {
            get { return _isInSelection; }
            set
            {
                if (_isInSelection != value)
                {
                    _isInSelection = value;
                    // A route taken out of the selection cannot stay selected, so IsSelected is
                    // cleared first through its setter and its notification is raised before the
                    // one for IsInSelection.
                    if (!_isInSelection && _isSelected)
                    {
                        IsSelected = false;
                    }

                    RaisePropertyChanged("IsInSelection");
                }
            }
        }

        public override string TooltipString
        {
            get
            {
                if (RouteModel == null || RouteModel.Route == null)
                {
                    return null;
                }

                string text = "Route name: " + RouteModel.Route.Name + "\n";
                // DateTime.MinValue means there is no update time, so that line is left out of the
                // tooltip.
                if (DateTime.MinValue != RouteModel.UpdatedOn)
                {
                    text = text + "Updated on: " + (string) new DateTimeConverter().Convert(RouteModel.UpdatedOn, null, "ShowUTC", null);
                }

                // A negative ID together with zero waypoints is how a newly imported route is
                // recognized here.
                if (RouteModel.Route.ID < 0 && RouteModel.Route.WaypointCount < 1)
                {
                    text += "\nThis is a newly imported route. It cannot be used for ordering.";
                }

                // The status block appears only if data is loaded, the corridor width is present
                // and above zero, and the state is not Unknown; a width of 0 or null hides the
                // status even when the state is known.
                if (_routeLicensingData != null && _routeLicensingData.CorridorWidth.HasValue && 0d < _routeLicensingData.CorridorWidth.Value && _routeLicensingData.LicensingState != RouteLicensingStateEnum.Unknown)
                {
                    text = text + "\nCorridor width: " + CorridorWidthString + "\nStatus: ";
                    switch (_routeLicensingData.LicensingState)
                    {
                        case RouteLicensingStateEnum.AllCellsLicensed:
                            text += "All cells have valid license or available for PAYS";
                            break;
                        case RouteLicensingStateEnum.HasExpiringCells:
                            text += "There is at least one license which expires soon";
                            break;
                        case RouteLicensingStateEnum.HasUnlicensedCells:
                            text += "There is at least one unlicensed cell";
                            break;
                        default:
                            text += "<unknown>";
                            break;
                    }
                }

                return text;
            }
        }

        public RouteLicensingDataViewModel LicensingData
        {
            get { return _routeLicensingData; }
            // CorridorWidthString and LicensingState are derived from this field, so their
            // notifications are raised along with this one.
            private set
            {
                _routeLicensingData = value;
                RaisePropertyChanged("LicensingData");
                RaisePropertyChanged("CorridorWidthString");
                RaisePropertyChanged("LicensingState");
            }
        }

        public string CorridorWidthString
        {
            get
            {
                // Null means no data is loaded, while an empty string means data is loaded but the
                // width is missing or not positive.
                if (_routeLicensingData == null)
                {
                    return null;
                }

                if (!_routeLicensingData.CorridorWidth.HasValue || !(0d < _routeLicensingData.CorridorWidth.Value))
                {
                    return string.Empty;
                }

                // The cast truncates, so a width of 2.9 is shown as "2 nm".
                return string.Format("{0} nm", (int) _routeLicensingData.CorridorWidth.Value);
            }
        }

        public int CorridorWidth
        {
            get
            {
                // Unlike CorridorWidthString, this does not filter out values that are not
                // positive; it only truncates toward zero.
                if (_routeLicensingData == null || !_routeLicensingData.CorridorWidth.HasValue)
                {
                    return 0;
                }

                return (int) _routeLicensingData.CorridorWidth.Value;
            }
        }

        public RouteLicensingStateEnum LicensingState
        {
            get
            {
                if (_routeLicensingData == null)
                {
                    return RouteLicensingStateEnum.Unknown;
                }

                return _routeLicensingData.LicensingState;
            }
        }

        /// <summary>
        /// This is true only when no request is running and nothing has been loaded, so a route
        /// loads at most once until ResetLicensingData clears the loaded flag.
        /// </summary>
        public bool IsCanLoadLicensingData => !IsLoadingLicensingData && !IsLicensingDataLoaded;

        public bool IsLicensingDataLoaded
        {
            get { return _isLicensingDataLoaded; }
            set
            {
                if (_isLicensingDataLoaded != value)
                {
                    _isLicensingDataLoaded = value;
                    RaisePropertyChanged("IsLicensingDataLoaded");
                }
            }
        }

        public void UpdateLicensingData(Action postAction = null)
        {
            // postAction still runs when the load is skipped, so callers can chain work whether or
            // not a request is made.
            if (!IsCanLoadLicensingData)
            {
                postAction?.Invoke();
                return;
            }

            // The flag is set before the request is made, so further calls are turned away by
            // IsCanLoadLicensingData until the callback clears it.
            IsLoadingLicensingData = true;
            LicensingDataLoadManager.LoadLicensingData(new
                LicensingDataLoadManager.LicensingDataLoadInfo(_vesselId, RouteModel.Route.ID,
                    delegate(bool? isSuccess, RouteLicensingDataViewModel licensingData)
                    {
                        // A null result stores no data and shows no message, but the loading flag
                        // is still cleared and postAction still runs.
                        if (isSuccess.HasValue)
                        {
                            if (isSuccess.Value)
                            {
                                LicensingData = licensingData;
                                IsLicensingDataLoaded = true;
                            }
                            else
                            {
                                // On failure the loaded flag stays false, so a later call will try
                                // again; the route name is added in parentheses when it is
                                // available.
                                OnLicensingDataFailed("Failed to load licensing data for route." +
                                                      ((RouteModel?.Route != null &&
                                                        !string.IsNullOrEmpty(RouteModel.Route.Name))
                                                          ? "(" + RouteModel.Route.Name + ")"
                                                          : string.Empty));
                            }
                        }

                        // The loading flag is cleared in every outcome before postAction runs, so
                        // postAction sees flags that reflect the result.
                        IsLoadingLicensingData = false;
                        postAction?.Invoke();
                    }));
        }

        public void ResetLicensingData()
        {
            // While a request is running, this only asks the manager to cancel it and leaves the
            // data and flags as they are; otherwise it clears both, which makes
            // IsCanLoadLicensingData true again.
            if (IsLoadingLicensingData)
            {
                LicensingDataLoadManager.CancelLoadingData(_vesselId, RouteModel.Route.ID);
            }
            else
            {
                LicensingData = null;
                IsLicensingDataLoaded = false;
            }
        }

        private void OnLicensingDataFailed(string message)
        {
            // Shows a modal error dialog with a single OK button.
            MessageBoxEx.ShowDialog(message, "Error", MessageBoxEx.MessageBoxExButton.Ok,
                MessageBoxEx.IconType.Error);
        }

        #region Fields

        private RouteLicensingDataViewModel _routeLicensingData;
        private bool _isSelected;
        private bool _isInSelection;
        private bool _isLoadingLicensingData;
        private readonly int _vesselId;
        private bool _isLicensingDataLoaded;

        #endregion
    }
}
