/*
 * Runs the weather operational-area panel for one vessel. On activation it loads the vessel's
 * weather subscription on a background task. It then switches to the UI dispatcher, snapshots the
 * stored active flags and dynamic ranges, and rebuilds the forecast range, parameter rows and
 * resolution and frequency selections. Editing creates a TileEditor from the shown quad string;
 * map clicks toggle tiles through it, and UpdateCursor previews the tile under the mouse. Changes
 * to widths, forecast end, parameters or resolution re-run the package size estimate. Save, cancel
 * and deactivation first compare the edited state with the loaded one, and saving posts the result
 * on a background task.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MapControl;
using ZalroVan.Auxiliary;
using GeoTools = ZalroVan.Auxiliary.GeoTools;
using ZalroVan.BL;
using ZalroVan.BL.WeatherPackageSizeEstimator;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Supplies the activation hooks ActivateInternal and DeactivateInternal. DeactivateInternal
    /// can refuse deactivation while edits are pending or a save is running.
    /// </summary>
    class VesselWeatherOpAreaSubViewModel : ModuleActivatorDeactivator, ISubViewModel, IOpAreaEditor
    {
        /// <summary>
        /// Row behind one weather parameter checkbox. IsSelected is read directly when saving,
        /// comparing and estimating. ApplySettings wires ParameterChangedCommand to
        /// OnWeatherParameterChanged, so toggling a row refreshes the estimate.
        /// </summary>
        public class WeatherParametersViewModel
        {
            public ICommand ParameterChangedCommand { get; set; }  
            public WeatherParameterInfoViewModel Info { get; set; }
            public bool IsSelected { get; set; }
        }

        private readonly VesselViewModel _vesselViewModel;

        private bool _isActive = false;
        private bool _isEditing = false;
        private bool _isBusy = false;

        /// <summary>
        /// Frequency choices in hours. ApplySettings selects the item matching the stored
        /// SubscriptionFrequencyHours; if none matches, the previous selection stays.
        /// </summary>
        private IEnumerable<FrequencyItem> _frequencyItems = new List<FrequencyItem>() {new FrequencyItem() {Hours = 6}, new FrequencyItem() {Hours = 12}, new FrequencyItem() {Hours = 24}, new FrequencyItem() {Hours = 48}};

        /// <summary>
        /// Resolution choices. They are matched case-insensitively against the stored
        /// StaticResolution, so a stored "low" selects the "Low" item.
        /// </summary>
        private IEnumerable<ResolutionItem> _resolutionItems = new List<ResolutionItem>() {new ResolutionItem() {Resolution = "High"}, new ResolutionItem() {Resolution = "Low"}};

        private ResolutionItem _resolutionSelectedItem;

        private FrequencyItem _frequencySelectedItem;

        /// <summary>
        /// Last accepted dynamic area widths. OnWeatherSubscriptionChanged uses them to decide
        /// which way a width between 1 and 199 is snapped; ApplySettings reloads them from the
        /// info.
        /// </summary>
        private int _lowResRectWidth;

        private int _highResRectWidth;

        private ObservableCollection<RangeInfo> _range;
        /// <summary>
        /// At zoom levels above this value the tile cursor is hidden and clicks are ignored, so
        /// tiles can only be toggled at zoom 6 or below.
        /// </summary>
        private int _maxLevel = 6;

        private bool _isSaving = false;
        private bool _isEditingEnable = false;

        /// <summary>
        /// Null means the estimate is unknown (no estimator, or estimation threw); 0 means no area
        /// would be active.
        /// </summary>
        private int? _estimatedSize = null;
        private string _quadString;
        private Location _mousePosition;
        private Location _vesselPosition;
        private double _zoomLevel;
        private OpAreaCursorInfo _cursor;

        /// <summary>
        /// Exists only while editing: StartEditing creates it, and a save or cancel drops it. Its
        /// quad string is the edited static area. While it is null, AreSubscriptionsEqual always
        /// reports a difference.
        /// </summary>
        private TileEditor _tileEditor;

        private ObservableCollection<WeatherParametersViewModel> _weatherParameters = new ObservableCollection<WeatherParametersViewModel>();
        private WeatherSubscriptionInfoViewModel _weatherSubscriptionInfo;

        public VesselWeatherOpAreaSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
            WeatherOpAreaSubModel = new VesselWeatherOpAreaSubModel();
            
            // Starts with a single element, so nothing is watched and no forecast end exists until
            // ApplySettings sets the two-element range. Meanwhile UpdateEstimatedSize assumes one
            // forecast day.
            Range = new ObservableCollection<RangeInfo>()
            {
                new RangeInfo {RangeStart = 1.0, RangeColor = Colors.DarkGray},
            };

            StartEditingCommand = new DelegateCommand(StartEditing);
            SaveCommand = new DelegateCommand(SaveChanges);
            CancelEditingCommand = new DelegateCommand(CancelEditing);
            MouseLeftButtonClickCommand = new DelegateCommand(OnMouseLeftButtonClick);

            // A replaced vessel model can change the weather-on-NavBox flag and the vessel detail
            // chain, so the availability property is re-announced.
            _vesselViewModel.PropertyChanged += (sender, args) =>
            {
                if ("VesselModel" == args.PropertyName)
                {
                    RaisePropertyChanged("IsWeatherSettingPanelAvailable");
                }
            };
        }

        public ICommand StartEditingCommand { get; private set; }
        public ICommand SaveCommand { get; private set; }
        public ICommand CancelEditingCommand { get; private set; }

        public ICommand MouseLeftButtonClickCommand { get; private set; }

        public VesselWeatherOpAreaSubModel WeatherOpAreaSubModel { get; set; }

        public bool IsWeatherSettingPanelAvailable
        {
            get
            {
                // Every link of the chain is null-checked, so the binding gets false rather than
                // an exception before a vessel is loaded. Offline mode always hides the panel.
                return _vesselViewModel != null &&
                       _vesselViewModel.VesselModel != null &&
                       _vesselViewModel.VesselModel.VesselDetail != null &&
                       _vesselViewModel.VesselModel.VesselDetail.IsHasWeatherOnNavBox && 
                       ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode;
            }
        }

        public WeatherSubscriptionInfoViewModel WeatherSubscriptionInfo
        {
            get { return _weatherSubscriptionInfo; }
            // Moves the change handler from the old info to the new one. Width snapping and
            // estimate refreshes then react only to the info currently shown; DoSaveChanges relies
            // on this when it swaps in the saved info.
            set
            {
                if (_weatherSubscriptionInfo != null)
                {
                    _weatherSubscriptionInfo.PropertyChanged -= OnWeatherSubscriptionChanged;
                }
                _weatherSubscriptionInfo = value;
                if (_weatherSubscriptionInfo != null)
                {
                    _weatherSubscriptionInfo.PropertyChanged += OnWeatherSubscriptionChanged;
                }
                RaisePropertyChanged("WeatherSubscriptionInfo");
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            private set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    RaisePropertyChanged("IsActive");
                }
            }
        }

        public bool IsEditing
        {
            get { return _isEditing; }
            private set
            {
                if (_isEditing != value)
                {
                    _isEditing = value;
                    RaisePropertyChanged("IsEditing");
                }
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// Fixed upper bounds exposed to the view for the high- and low-resolution rectangle sizes;
        /// this class itself clamps nothing against them.
        /// </summary>
        public int MaxHiResRectSize
        {
            get { return 3000; }
        }

        public int MaxLowResRectSize
        {
            get { return 5000; }
        }

        public ObservableCollection<WeatherParametersViewModel> WeatherParameters
        {
            get { return _weatherParameters; }
            private set
            {
                _weatherParameters = value;
                RaisePropertyChanged("WeatherParameters");
            }
        }

        public ObservableCollection<RangeInfo> Range
        {
            get { return _range; }
            private set
            {
                // Only the second element, the forecast end, is watched, and its changes re-run
                // the estimate. The old element is unsubscribed first, so a replaced range stops
                // triggering estimates. A one-element range is not watched at all.
                if (_range != null && _range.Count > 1)
                {
                    _range[1].PropertyChanged -= OnRangeChanged;
                }
                _range = value;
                if (_range.Count > 1)
                {
                    _range[1].PropertyChanged += OnRangeChanged;
                }
                RaisePropertyChanged("Range");
            }
        }

        public IEnumerable<FrequencyItem> FrequencyItems
        {
            get { return _frequencyItems; }
            private set
            {
                if (_frequencyItems == value)
                {
                    return;
                }
                _frequencyItems = value;
                RaisePropertyChanged("FrequencyItems");
            }
        }

        public IEnumerable<ResolutionItem> ResolutionItems
        {
            get { return _resolutionItems; }
            private set
            {
                if (_resolutionItems == value)
                {
                    return;
                }
                _resolutionItems = value;
                RaisePropertyChanged("ResolutionItems");
            }
        }

        public ResolutionItem SelectedResolutionItem
        {
            get { return _resolutionSelectedItem; }
            set
            {
                if (_resolutionSelectedItem != value)
                {
                    _resolutionSelectedItem = value;
                    // Resolution feeds the size estimate, so the estimate is refreshed before the
                    // change is announced.
                    UpdateEstimatedSize();
                    RaisePropertyChanged("SelectedResolutionItem");
                }
            }
        }

        public FrequencyItem SelectedFrequencyItem
        {
            get { return _frequencySelectedItem; }
            set
            {
                if (_frequencySelectedItem != value)
                {
                    // Frequency does not feed the estimate, so no refresh happens here.
                    _frequencySelectedItem = value;
                    RaisePropertyChanged("SelectedFrequencyItem");
                }
            }
        }

        public bool IsSaving
        {
            get { return _isSaving; }
            private set
            {
                if (_isSaving != value)
                {
                    _isSaving = value;
                    RaisePropertyChanged("IsSaving");
                }
            }
        }

        public bool IsEditingEnable
        {
            get { return _isEditingEnable; }
            private set
            {
                if (_isEditingEnable != value)
                {
                    _isEditingEnable = value;
                    RaisePropertyChanged("IsEditingEnable");
                }
            }
        }

        public string QuadString
        {
            get { return _quadString; }
            private set
            {
                // Ordinal comparison; two nulls count as equal and raise nothing.
                if (string.CompareOrdinal(_quadString, value) != 0)
                {
                    _quadString = value;
                    RaisePropertyChanged("QuadString");
                }
            }
        }

        public int? EstimatedSize
        {
            get { return _estimatedSize; }
            private set
            {
                if (_estimatedSize != value)
                {
                    _estimatedSize = value;
                    RaisePropertyChanged("EstimatedSize");
                }
            }
        }

        public Location VesselPosition
        {
            get { return _vesselPosition; }
            set
            {
                _vesselPosition = value;
                RaisePropertyChanged("VesselPosition");
            }
        }

        public Location MousePosition
        {
            get { return _mousePosition; }
            set
            {
                _mousePosition = value;
                RaisePropertyChanged("MousePosition");
                // Each mouse move recomputes which tile the cursor would add or remove.
                UpdateCursor();
            }
        }

        public double ZoomLevel
        {
            get { return _zoomLevel; }
            set
            {
                // Changes smaller than 0.01 are ignored, for example 5.0 to 5.004, so tiny zoom
                // jitter does not recompute the cursor.
                if (Math.Abs(_zoomLevel - value) < 0.01)
                {
                    return;
                }
                _zoomLevel = value;
                RaisePropertyChanged("ZoomLevel");
                UpdateCursor();
            }
        }

        public OpAreaCursorInfo Cursor
        {
            get { return _cursor; }
            private set
            {
                if (_cursor == null && value == null)
                {
                    return;
                }
                // Notifies only when the cursor appears, disappears, moves to another rectangle or
                // flips its add flag. Mouse moves inside the same tile raise nothing.
                if (_cursor == null || value == null || !_cursor.GeoRect.Equals(value.GeoRect) || _cursor.IsAdd != value.IsAdd)
                {
                    _cursor = value;
                    RaisePropertyChanged("Cursor");
                }
            }
        }

        /// <summary>
        /// Snapshot of the loaded or last saved active flags and dynamic ranges. Those four fields
        /// are edited in place on WeatherSubscriptionInfo, so this copy is the only record of the
        /// stored values for AreSubscriptionsEqual and ApplySettings.
        /// </summary>
        private WeatherSubscriptionInfoViewModel ServerSubscriptionInfo { get; set; }

        protected override void ActivateInternal()
        {
            IsBusy = true;
            // Editing stays disabled until the subscription has been loaded and applied.
            IsEditingEnable = false;
            new Task(() =>
            {
                try
                {
                    // Loading and estimator initialisation run off the UI thread. A missing vessel
                    // detail throws here and lands in the catch below.
                    var weatherSubscriptionInfo = WeatherOpAreaSubModel.GetWeatherSubscription(_vesselViewModel.VesselModel.VesselDetail.Id.GetValueOrDefault());
                    WeatherPackageSizeEstimatorManager.Instance.Initialize();

                    // All view-model updates are marshalled to the dispatcher because they raise
                    // bound property changes.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // A null result counts as a load failure: busy is cleared, but editing
                        // stays disabled.
                        if (weatherSubscriptionInfo == null)
                        {
                            IsBusy = false;
                            MessageBoxEx.ShowDialog("Unknown error has happened", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                            return;
                        }

                        VesselPosition = _vesselViewModel.VesselModel != null && _vesselViewModel.VesselModel.VesselDetail != null && _vesselViewModel.VesselModel.VesselDetail.Position != null
                            ? new Location(_vesselViewModel.VesselModel.VesselDetail.Position.Latitude.GetValueOrDefault(),
                                           _vesselViewModel.VesselModel.VesselDetail.Position.Longitude.GetValueOrDefault())
                            : null;

                        WeatherSubscriptionInfo = weatherSubscriptionInfo;
                        ServerSubscriptionInfo = new WeatherSubscriptionInfoViewModel
                        {
                            IsStaticWeatherSubscriptionActive = weatherSubscriptionInfo.IsStaticWeatherSubscriptionActive,
                            IsDynamicWeatherSubscriptionActive = weatherSubscriptionInfo.IsDynamicWeatherSubscriptionActive,
                            DynamicHighRangeNm = weatherSubscriptionInfo.DynamicHighRangeNm,
                            DynamicLowRangeNm = weatherSubscriptionInfo.DynamicLowRangeNm
                        };
                        // ApplySettings must come after the snapshot because it reads
                        // ServerSubscriptionInfo. UpdateWeatherOpAreaString then shows the stored
                        // StaticArea, since editing is off.
                        ApplySettings();

                        UpdateWeatherOpAreaString();

                        IsBusy = false;
                        IsEditingEnable = true;
                        // IsActive follows the base class's IsActivated flag at completion rather
                        // than being forced to true.
                        IsActive = IsActivated;
                    }));
                }
                catch (Exception)
                {
                    // A failed load leaves IsEditingEnable false, so the panel stays read-only.
                    IsBusy = false;
                }
            }).Start();
        }

        public void LazyUpdate()
        {
        }

        /// <summary>
        /// Returning false keeps the panel active. While editing, it refuses during a save, leaves
        /// quietly when nothing changed, and otherwise asks the user and returns false. The dialog
        /// callback then finishes the job, calling postDeactivationAction after a discard or,
        /// through DoSaveChanges, after a successful save.
        /// </summary>
        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            //reactivationAction argument is always null, since it is deactivated via bindings, but not manually
            reactivationAction = null;
            if (IsEditing)
            {
                if (IsSaving)
                {
                    // A save in progress blocks deactivation outright.
                    MessageBoxEx.ShowDialog("Weather Operational Area Parameters are being saved. Please wait.", string.Empty, MessageBoxEx.MessageBoxExButton.Ok);
                    return false;
                }

                if (AreSubscriptionsEqual())
                {
                    DoCancelEditing();
                    // The method re-enters itself. IsEditing is now false, so the nested call only
                    // clears IsActive and returns true.
                    DeactivateInternal(null, out reactivationAction);
                    return true;
                }
                
                string message;
                // Warnings about areas or the subscription being switched off are appended to the
                // prompt.
                CheckWeatherSubscriptionValid(out message);

                MessageBoxEx.ShowDialog(
                    string.Format("Weather Operational Area Parameters have been changed but changes have not been saved.\nDo you want to save changes? {0}", message),
                    "Please confirm", MessageBoxEx.MessageBoxExButton.YesNoCancel, MessageBoxEx.IconType.Confirm,
                    button =>
                    {
                        // Cancel leaves edit mode and the panel exactly as they are.
                        if (MessageBoxEx.Buttons.Cancel == button)
                        {
                            //return false from deactivation
                            return;
                        }
                        else if (MessageBoxEx.Buttons.No == button)
                        {
                            DoCancelEditing();

                            if (postDeactivationAction != null)
                            {
                                postDeactivationAction();
                            }
                        }
                        else
                        {
                            // The save runs postDeactivationAction only after success and after
                            // its dialog is closed; a failed save never calls it.
                            DoSaveChanges(postDeactivationAction);
                        }
                    });
                return false;
            }
            IsActive = false;
            return true;
        }

        private void StartEditing(object parameter)
        {
            // The editor is created from the quad string currently shown, which is the stored
            // static area after activation or a cancel.
            _tileEditor = new TileEditor(QuadString);
            IsEditing = true;
        }

        private void SaveChanges(object parameter)
        {
            // With no differences, edit mode simply ends and nothing is sent to the server.
            if (AreSubscriptionsEqual())
            {
                DoCancelEditing();
                return;
            }
            string message;
            CheckWeatherSubscriptionValid(out message);

            MessageBoxEx.ShowDialog(
                string.Format("Do you really want to save changes of Weather Operational Area Parameters? {0}", message),
                "Please confirm", MessageBoxEx.MessageBoxExButton.YesNo, MessageBoxEx.IconType.Confirm,
                button =>
                {
                    if (MessageBoxEx.Buttons.Yes != button)
                    {
                        return;
                    }
                    DoSaveChanges();
                });
        }

        /// <summary>
        /// Builds a warning about what the save will switch off; it changes no state. Example:
        /// static on with an empty tile selection and dynamic off gives the empty-static note. With
        /// both areas now off, a line break and the neither-area note follow. If any area is on but
        /// no parameter is selected, only the parameter note is returned.
        /// </summary>
        private void CheckWeatherSubscriptionValid(out string message)
        {
            message = string.Empty;
            bool isStatic = WeatherSubscriptionInfo.IsStaticWeatherSubscriptionActive.GetValueOrDefault();
            bool isDynamic = WeatherSubscriptionInfo.IsDynamicWeatherSubscriptionActive.GetValueOrDefault();
            if (isDynamic || isStatic)
            {
                if (!WeatherParameters.Any(p => p.IsSelected))
                {
                    message = @"Please note that your subscription will be deactivated, because none of the weather parameters is selected.";
                    return;
                }
            }

            // A null editor does not count as an empty static area here.
            if (isStatic && _tileEditor != null && string.IsNullOrWhiteSpace(_tileEditor.GetQuadString()))
            {
                message += @"Please note that the static area is empty and will be deactivated.";
                isStatic = false;
            }

            // The dynamic area counts as empty only when both ranges are below 1.0 nm.
            if (isDynamic && WeatherSubscriptionInfo.DynamicHighRangeNm.GetValueOrDefault() < 1.0 && WeatherSubscriptionInfo.DynamicLowRangeNm.GetValueOrDefault() < 1.0)
            {
                message += @"Please note that the dynamic area is empty and will be deactivated.";
                isDynamic = false;
            }

            if (!isStatic && !isDynamic)
            {
                message += (string.IsNullOrWhiteSpace(message) ? string.Empty : "\r\n")
                                                        + @"Please note that your subscription will be deactivated, because neither dynamic nor static area is selected.";
            }
        }

        private void DoSaveChanges(Action postSaveAction = null)
        {
            // Everything the save needs is gathered on the UI thread into locals, so the
            // background task only hands these values to the model.
            int vesselId = _vesselViewModel.VesselModel.VesselDetail.Id.GetValueOrDefault();
            var model = WeatherOpAreaSubModel;

            var weatherParameters = new List<string>();
            foreach (var parameter in WeatherParameters)
            {
                if (parameter.IsSelected)
                {
                    weatherParameters.Add(parameter.Info.Code);
                }
            }

            // Static stays active only with a non-empty tile selection. Dynamic stays active only
            // with a positive high or low range. The subscription's IsActive is set when either
            // remains.
            bool isStaticActive = WeatherSubscriptionInfo.IsStaticWeatherSubscriptionActive.GetValueOrDefault() && _tileEditor != null && !string.IsNullOrWhiteSpace(_tileEditor.GetQuadString());
            bool isDynamicActive = WeatherSubscriptionInfo.IsDynamicWeatherSubscriptionActive.GetValueOrDefault() && (0.0 < WeatherSubscriptionInfo.DynamicHighRangeNm.GetValueOrDefault() || 0.0 < WeatherSubscriptionInfo.DynamicLowRangeNm.GetValueOrDefault());
            // ForecastPeriodDates truncates the forecast end, for example 3.7 becomes 3. It relies
            // on the two-element range built by ApplySettings.
            var info = new WeatherSubscriptionInfoViewModel
            {
                DynamicHighRangeNm = WeatherSubscriptionInfo.DynamicHighRangeNm,
                DynamicLowRangeNm = WeatherSubscriptionInfo.DynamicLowRangeNm,
                StaticArea = _tileEditor != null ? _tileEditor.GetQuadString() : "",
                StaticResolution = GetResolution(),
                SubscriptionFrequencyHours = GetFrequency(),
                ForecastPeriodDates = (int)Range[1].RangeStart,
                ChosenWeatherParametersNames = weatherParameters,
                AllPossibleWeatherParameters = WeatherSubscriptionInfo.AllPossibleWeatherParameters,
                IsActive = isDynamicActive || isStaticActive,
                IsDynamicWeatherSubscriptionActive = isDynamicActive,
                IsStaticWeatherSubscriptionActive = isStaticActive
            };
            // While IsSaving is set, clicks are ignored, the cursor is hidden and deactivation is
            // refused.
            IsSaving = true;
            new Task(() =>
            {
                try
                {
                    bool isSaved = model.SetWeatherSubscription(vesselId, info);
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // After a failed save, edit mode and the tile editor are kept, so the user
                        // can retry.
                        if (!isSaved)
                        {
                            IsSaving = false;
                            MessageBoxEx.ShowDialog("Failed to save Weather Operational Area Parameters", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                            return;
                        }

                        // IsEditing is cleared and the editor dropped before UpdateCursor, so the
                        // cursor is removed.
                        IsEditing = false;
                        _tileEditor = null;
                        UpdateCursor();
                        IsSaving = false;

                        // The saved info becomes the shown subscription and moves the change
                        // handler to it. Its flags and ranges become the new snapshot, so later
                        // comparisons are made against what was saved.
                        WeatherSubscriptionInfo = info;
                        ServerSubscriptionInfo = new WeatherSubscriptionInfoViewModel
                        {
                            IsStaticWeatherSubscriptionActive = info.IsStaticWeatherSubscriptionActive,
                            IsDynamicWeatherSubscriptionActive = info.IsDynamicWeatherSubscriptionActive,
                            DynamicHighRangeNm = info.DynamicHighRangeNm,
                            DynamicLowRangeNm = info.DynamicLowRangeNm
                        };

                        MessageBoxEx.ShowDialog("Weather Operational Area Parameters have been saved successfully.\r\nA new Weather forecast will be sent to your Navbox.",
                            "Succeeded", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None, button =>
                            {
                                if (postSaveAction != null)
                                {
                                    postSaveAction();
                                }
                            });
                    }));
                }
                catch (Exception e)
                {
                    // Exceptions are logged, then reported on the UI thread; editing state is
                    // kept, as on a false result.
                    Logger.Log(Logger.LoggingType.Error, "[VesselWeatherOpAreaSubViewModel.DoSaveChanges.Task]", string.Empty, e);
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        IsSaving = false;
                        MessageBoxEx.ShowDialog("Failed to save Weather Operational Area Parameters", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                    }));
                }

            }).Start();
        }

        private void CancelEditing(object parameter)
        {
            // Asks for confirmation only when something differs from the loaded state.
            if (AreSubscriptionsEqual())
            {
                DoCancelEditing();
                return;
            }
            MessageBoxEx.ShowDialog(
               @"Do you really want to undo all changes?",
               "Please confirm", MessageBoxEx.MessageBoxExButton.YesNo, MessageBoxEx.IconType.Confirm,
               button =>
               {
                   if (MessageBoxEx.Buttons.Yes != button)
                   {
                       return;
                   }
                   DoCancelEditing();
               });
        }

        /// <summary>
        /// Active flags and dynamic ranges are checked against ServerSubscriptionInfo because they
        /// are edited in place. Static area, resolution, frequency, forecast days and parameters
        /// live in separate editor state, so they are checked against WeatherSubscriptionInfo
        /// itself. Ranges are compared as truncated ints, so 10.2 and 10.9 nm count as equal.
        /// </summary>
        private bool AreSubscriptionsEqual()
        {
            if (_tileEditor != null && _tileEditor.GetQuadString().Equals(WeatherSubscriptionInfo.StaticArea))
            {
                if ((int)ServerSubscriptionInfo.DynamicHighRangeNm.GetValueOrDefault() == (int)WeatherSubscriptionInfo.DynamicHighRangeNm.GetValueOrDefault())
                {
                    if ((int)ServerSubscriptionInfo.DynamicLowRangeNm.GetValueOrDefault() == (int)WeatherSubscriptionInfo.DynamicLowRangeNm.GetValueOrDefault())
                    {
                        // Case-insensitive, so the lowercase default from GetResolution equals a
                        // stored "Low".
                        if (string.Equals(WeatherSubscriptionInfo.StaticResolution, GetResolution(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (WeatherSubscriptionInfo.SubscriptionFrequencyHours == GetFrequency())
                            {
                                if ((int)Range[1].RangeStart == WeatherSubscriptionInfo.ForecastPeriodDates)
                                {
                                    if (IsChosenWeatherParametersNotChanged())
                                    {
                                        if (WeatherSubscriptionInfo.IsDynamicWeatherSubscriptionActive == ServerSubscriptionInfo.IsDynamicWeatherSubscriptionActive
                                            && WeatherSubscriptionInfo.IsStaticWeatherSubscriptionActive == ServerSubscriptionInfo.IsStaticWeatherSubscriptionActive)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Compares selected codes with stored ones regardless of order: the counts must match,
        /// then each stored code removes one match. Example: stored [A, B] and selected [B, A]
        /// leave nothing, so unchanged. Stored [A, A] and selected [A, B] leave [B], so changed.
        /// </summary>
        private bool IsChosenWeatherParametersNotChanged()
        {
            var oldParameters = WeatherSubscriptionInfo.ChosenWeatherParametersNames;
            var newParameters = new List<string>();
            foreach (var parameter in WeatherParameters)
            {
                if (parameter.IsSelected)
                {
                    newParameters.Add(parameter.Info.Code);
                }
            }
            if (oldParameters.Count == newParameters.Count)
            {
                foreach (var parameter in oldParameters)
                {
                    newParameters.Remove(parameter);
                }
                return newParameters.Count == 0;
            }
            return false;
        }

        /// <summary>
        /// Recomputes EstimatedSize from the current selections. Static counts as soon as its flag
        /// is on, while dynamic also needs a positive range. Any exception, such as from a null
        /// WeatherSubscriptionInfo, leaves the estimate null.
        /// </summary>
        private void UpdateEstimatedSize()
        {
            try
            {
                var estimator = WeatherPackageSizeEstimatorManager.Instance.WeatherPackageEstimator;
                if (estimator == null)
                {
                    EstimatedSize = null;
                    return;
                }

                var info = WeatherSubscriptionInfo;
                bool isStatic = info.IsStaticWeatherSubscriptionActive.GetValueOrDefault();
                bool isDynamic = info.IsDynamicWeatherSubscriptionActive.GetValueOrDefault() && (info.DynamicHighRangeNm.GetValueOrDefault() > 0.0 || info.DynamicLowRangeNm.GetValueOrDefault() > 0.0);
                if (isStatic || isDynamic)
                {
                    var weatherParameters = new List<string>();
                    foreach (var parameter in WeatherParameters)
                    {
                        if (parameter.IsSelected)
                        {
                            weatherParameters.Add(parameter.Info.Code);
                        }
                    }

                    // Without a known vessel position, the estimate uses latitude and longitude 0.
                    var vesselPosition = VesselPosition ?? new Location(0.0, 0.0);

                    // Before ApplySettings the range has one element, so one forecast day is
                    // assumed.
                    int forecastDays = Range.Count > 1 ? (int) Range[1].RangeStart : 1;
                    // Uses the displayed QuadString, so during editing the estimate follows the
                    // edited tiles after each UpdateWeatherOpAreaString. The estimator's result is
                    // truncated to an int.
                    EstimatedSize = (int) estimator.Estimate(weatherParameters, isStatic, isDynamic, QuadString,
                        forecastDays, GetResolution(), info.DynamicHighRangeNm.GetValueOrDefault(),
                        info.DynamicLowRangeNm.GetValueOrDefault(), vesselPosition);
                }
                else
                {
                    EstimatedSize = 0;
                }
            }
            catch
            {
                EstimatedSize = null;
            }
        }

        private int GetFrequency()
        {
            if (SelectedFrequencyItem == null)
            {
                // With no selection, 6 hours is used, the value of the first frequency item.
                return 6;
            }
            return SelectedFrequencyItem.Hours;
        }

        private string GetResolution()
        {
            if (SelectedResolutionItem == null)
            {
                // Lowercase default; comparisons elsewhere ignore case, so it matches the "Low"
                // item.
                return "low";
            }
            return SelectedResolutionItem.Resolution;
        }
        
        /// <summary>
        /// Pushes the loaded values into the editor state. It restores flags and widths from the
        /// snapshot and rebuilds the two-element range, the parameter rows and the resolution and
        /// frequency selections. Activation and cancel both call it, and it must run after
        /// ServerSubscriptionInfo is set.
        /// </summary>
        private void ApplySettings()
        {
            WeatherSubscriptionInfoViewModel info = WeatherSubscriptionInfo;
            info.IsStaticWeatherSubscriptionActive = ServerSubscriptionInfo.IsStaticWeatherSubscriptionActive;
            info.IsDynamicWeatherSubscriptionActive = ServerSubscriptionInfo.IsDynamicWeatherSubscriptionActive;
            info.DynamicHighAreaWidth = ServerSubscriptionInfo.DynamicHighAreaWidth;
            info.DynamicLowAreaWidth = ServerSubscriptionInfo.DynamicLowAreaWidth;
            // The width fields are synced after the info assignments, so later snapping starts
            // from the restored widths.
            _lowResRectWidth = (int)info.DynamicLowAreaWidth;
            _highResRectWidth = (int)info.DynamicHighAreaWidth;

            var range = new ObservableCollection<RangeInfo>
            {
                new RangeInfo {RangeStart = 1.0, RangeColor = Colors.DarkGray},
                new RangeInfo {RangeStart = info.ForecastPeriodDates.GetValueOrDefault(), RangeColor = Colors.DarkGray}
            };
            // Assigning through the property moves the range-change subscription to the new
            // forecast end element.
            Range = range;

            var weatherParameters = new ObservableCollection<WeatherParametersViewModel>();
            if (info.AllPossibleWeatherParameters != null)
            {
                var chosenNames = info.ChosenWeatherParametersNames.ToList();
                foreach (var parameter in info.AllPossibleWeatherParameters)
                {
                    var parameterViewModel = new WeatherParametersViewModel
                    {
                        Info = parameter,
                        IsSelected = chosenNames.Contains(parameter.Code),
                        ParameterChangedCommand = new DelegateCommand(OnWeatherParameterChanged)
                    };

                    weatherParameters.Add(parameterViewModel);
                }
            }

            WeatherParameters = weatherParameters;

            foreach (var item in ResolutionItems)
            {
                if (string.Equals(info.StaticResolution, item.Resolution, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Selecting a resolution also refreshes the estimate through the property
                    // setter.
                    SelectedResolutionItem = item;
                    break;
                }
            }

            foreach (var item in FrequencyItems)
            {
                if (item.Hours == info.SubscriptionFrequencyHours.GetValueOrDefault())
                {
                    SelectedFrequencyItem = item;
                    break;
                }
            }
        }

        private void DoCancelEditing()
        {
            // Order matters: IsEditing is cleared and the editor dropped first. UpdateCursor then
            // clears the cursor, and UpdateWeatherOpAreaString shows the stored StaticArea instead
            // of the edited tiles.
            IsEditing = false;
            _tileEditor = null;
            ApplySettings();
            UpdateCursor();
            UpdateWeatherOpAreaString();
        }

        private void OnWeatherParameterChanged(object parameter)
        {
            UpdateEstimatedSize();
        }

        /// <summary>
        /// Snaps dynamic widths and keeps the high width no larger than the low one. A width from 1
        /// to 199 jumps to 200 when the previous width was 0, and to 0 when it was 200 or more. For
        /// example, high going 0 to 50 becomes 200, and 300 to 150 becomes 0. A previous width
        /// between 1 and 199 gets no snap.
        /// </summary>
        private void OnWeatherSubscriptionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            WeatherSubscriptionInfoViewModel info = (WeatherSubscriptionInfoViewModel)sender;

            if (string.Compare(e.PropertyName, "DynamicHighAreaWidth", StringComparison.OrdinalIgnoreCase) == 0)
            {
                int newValue = (int)info.DynamicHighAreaWidth;

                if (0 == _highResRectWidth && 0 < newValue && newValue < 200)
                {
                    //0 -> 1..199 -> 200
                    newValue = 200;
                }
                else if (200 <= _highResRectWidth && 0 < newValue && newValue < 200)
                {
                    //200 -> 0..199 -> 0
                    newValue = 0;
                }

                _highResRectWidth = newValue;

                // Writes the snapped value back. If that raises another notification, the re-entry
                // finds the value already snapped and changes nothing more.
                if (_highResRectWidth != (int) info.DynamicHighAreaWidth)
                {
                    info.DynamicHighAreaWidth = _highResRectWidth;
                }

                // The low width may not be smaller than the high one, so it is raised to match;
                // for example, high 300 with low 250 sets low to 300.
                if (_highResRectWidth > info.DynamicLowAreaWidth)
                    info.DynamicLowAreaWidth = _highResRectWidth;
            }
            else if (string.Compare(e.PropertyName, "DynamicLowAreaWidth", StringComparison.OrdinalIgnoreCase) == 0)
            {
                int newValue = (int)info.DynamicLowAreaWidth;

                if (0 == _lowResRectWidth && 0 < newValue && newValue < 200)
                {
                    //0 -> 1..199 -> 200
                    newValue = 200;
                }
                else if (200 <= _lowResRectWidth && 0 < newValue && newValue < 200)
                {
                    //200 -> 0..199 -> 0
                    newValue = 0;
                }

                _lowResRectWidth = newValue;

                if (_lowResRectWidth != (int)info.DynamicLowAreaWidth)
                {
                    info.DynamicLowAreaWidth = _lowResRectWidth;
                }

                // Lowering the low width below the high width pulls the high width down with it.
                if (_lowResRectWidth < info.DynamicHighAreaWidth)
                    info.DynamicHighAreaWidth = _lowResRectWidth;
            }
            // Every property change of the info, not only widths, refreshes the estimate.
            UpdateEstimatedSize();
        }

        private void OnRangeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateEstimatedSize();
        }

        /// <summary>
        /// Applies a toggle only when the click matches what the cursor shows: the same rectangle,
        /// and the cursor's flag equal to the negated flag from the editor, at zoom 6 or below.
        /// Longitude is normalised to -180..180 before the lookup.
        /// </summary>
        private void OnMouseLeftButtonClick(object parameter)
        {
            if (!IsEditing || IsSaving || _cursor == null || _tileEditor == null)
            {
                return;
            }

            var linearPosition = parameter as Location;
            if (linearPosition == null)
            {
                return;
            }
            var position = new Location(linearPosition.Latitude, GeoTools.MapLongitudeTo180_180(linearPosition.Longitude));

            bool isAdd;
            var rect = _tileEditor.GetLocationRect(position, ZoomLevel, out isAdd);

            if (!rect.Equals(_cursor.GeoRect) || isAdd == _cursor.IsAdd || ZoomLevel > _maxLevel)
            {
                return;
            }

            // Passes the same negated flag the cursor displays, then refreshes the quad string,
            // the estimate and the cursor.
            _tileEditor.SetQuad(position.Latitude, position.Longitude, ZoomLevel, !isAdd, false);

            UpdateWeatherOpAreaString();
            UpdateCursor();
        }

        private void UpdateWeatherOpAreaString()
        {
            // While editing, the displayed area is the editor's quad string; otherwise it is the
            // stored StaticArea. Both paths refresh the estimate.
            if (IsEditing && _tileEditor != null)
            {
                QuadString = _tileEditor.GetQuadString();
            }
            else
            {
                QuadString = WeatherSubscriptionInfo.StaticArea;
            }
            UpdateEstimatedSize();
        }

        private void UpdateCursor()
        {
            // The cursor is null unless editing is on, no save is running, an editor and a mouse
            // position exist, and zoom is 6 or below.
            if (!IsEditing || IsSaving || _tileEditor == null || _mousePosition == null)
            {
                Cursor = null;
                return;
            }

            bool isAdd;

            var rect = _tileEditor.GetLocationRect(_mousePosition, ZoomLevel, out isAdd);
            if (ZoomLevel > _maxLevel)
            {
                Cursor = null;
                return;
            }

            // Stores the negation of the editor's out flag; OnMouseLeftButtonClick compares its
            // own lookup against this value.
            Cursor = new OpAreaCursorInfo {GeoRect = rect, IsAdd = !isAdd};
        }
    }
}
