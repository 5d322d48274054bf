/*
 * View model for viewing and editing a vessel's operational area, which is stored as a quad string
 * of map tiles. When activated, it snapshots the global product catalog visual state, limits the
 * map to the vessel's ENC database, and installs filters that highlight the area; when
 * deactivated, it restores that snapshot. Editing works on a private TileEditor: mouse position
 * and zoom drive the Cursor tile, and clicks toggle tiles. Each change recomputes QuadString, the
 * map filters and a background count of orderable ENCs. Saving runs off the calling thread,
 * optionally warns about ECDIS cell limits, and reports the back-end result. Deactivation can be
 * held back until the user decides what to do with unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MapControl;
using ZalroVan.Auxiliary;
using GeoTools = ZalroVan.Auxiliary.GeoTools;
using ZalroVan.BL;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Panels;
using ProductCatalog;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Exposes the area-editing state and commands to the view.
    /// </summary>
    internal class VesselOpAreaSubViewModel : ModuleActivatorDeactivator, ISubViewModel, IOpAreaEditor
    {
        #region Fields

        /// <summary>
        /// Owning vessel view model; the current VesselModel is always read through it, so
        /// replacing the model is picked up on the next call.
        /// </summary>
        private readonly VesselViewModel _vesselViewModel;

        private bool _isActive;
        private bool _isEditing;
        private bool _isSaving;
        private string _quadString;
        private string _operationalAreaNotice;
        /// <summary>
        /// Copy of the global visual state taken on activation and put back on deactivation.
        /// </summary>
        private ProductCatalogVisualState _productCatalogVisualState;
        private Location _mousePosition;
        private double _zoomLevel;
        /// <summary>
        /// Tile under the mouse while editing; null when there is nothing to click.
        /// </summary>
        private OpAreaCursorInfo _cursor;
        /// <summary>
        /// Non-null only between starting an edit, or a successful clone, and a save or cancel;
        /// while editing it is the source of QuadString.
        /// </summary>
        private TileEditor _tileEditor;
        /// <summary>
        /// Null while a count is running or cannot be computed.
        /// </summary>
        private int? _encInAreaCount;

        #endregion

        #region Commands

        public ICommand StartEditingCommand { get; private set; }

        public ICommand SaveCommand { get; private set; }

        public ICommand CloneCommand { get; private set; }

        public ICommand CancelEditingCommand { get; private set; }

        public ICommand MouseLeftButtonClickCommand { get; private set; }

        #endregion

        #region Constructors

        public VesselOpAreaSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
            // Only a change to the VesselModel property itself resets the area, the ENC count and
            // the notice; other notifications are ignored.
            vesselViewModel.PropertyChanged += (sender, args) =>
                                               {
                                                   if (args.PropertyName != "VesselModel")
                                                   {
                                                       return;
                                                   }
                                                   UpdateVesselAreaQuadString();
                                                   UpdateEncsInAreaCount();
                                                   UpdateNotice();
                                               };
            StartEditingCommand = new Helpers.DelegateCommand(StartEditing);
            SaveCommand = new Helpers.DelegateCommand(SaveChanges);
            CloneCommand = new Helpers.DelegateCommand(Clone);
            CancelEditingCommand = new Helpers.DelegateCommand(CancelEditing);
            MouseLeftButtonClickCommand = new Helpers.DelegateCommand(OnMouseLeftButtonClick);
            // The handler is attached through WeakEventManager, so the singleton catalog manager
            // does not hold this view model alive. Any catalog property change triggers a recount.
            WeakEventManager<ChartCatalogManager, PropertyChangedEventArgs>.AddHandler(ChartCatalogManager.Instance, "PropertyChanged", (sender, args) =>
                                                            {
                                                                UpdateEncsInAreaCount();
                                                            });
        }

        #endregion

        #region ISubViewModel implementation

        public bool IsActive
        {
            get { return _isActive; }
            private set
            {
                if (_isActive == value) return;
                _isActive = value;
                RaisePropertyChanged("IsActive");
            }
        }

        public bool IsEditing
        {
            get { return _isEditing; }
            private set
            {
                if (_isEditing == value) return;
                _isEditing = value;
                RaisePropertyChanged("IsEditing");
            }
        }

        public bool IsSaving
        {
            get { return _isSaving; }
            private set
            {
                if (_isSaving == value) return;
                _isSaving = value;
                RaisePropertyChanged("IsSaving");
            }
        }

        public bool IsCloneAvailable
        {
            // Cloning is offered in every mode except offline.
            get { return ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode; }
        }

        public string QuadString
        {
            get { return _quadString; }
            set
            {
                if (0 == String.CompareOrdinal(_quadString, value)) return;
                _quadString = value;
                RaisePropertyChanged("QuadString");
            }
        }

        public string OperationalAreaNotice
        {
            get { return _operationalAreaNotice; }
            private set
            {
                if (0 == String.CompareOrdinal(_operationalAreaNotice, value)) return;
                _operationalAreaNotice = value;
                RaisePropertyChanged("OperationalAreaNotice");
            }
        }

        public Location MousePosition
        {
            get { return _mousePosition; }
            set
            {
                _mousePosition = value;
                RaisePropertyChanged("MousePosition");
                UpdateCursor();
            }
        }

        /// <summary>
        /// Changes smaller than 0.01 are ignored, so tiny zoom jitter does not recompute the
        /// cursor.
        /// </summary>
        public double ZoomLevel
        {
            get { return _zoomLevel; }
            set
            {
                if (Math.Abs(_zoomLevel - value) < 0.01) return;
                _zoomLevel = value;
                RaisePropertyChanged("ZoomLevel");
                UpdateCursor();
            }
        }

        /// <summary>
        /// The setter raises a notification only when nullness changes, or when the rectangle or
        /// the add/remove flag differs. Mouse moves inside the same tile therefore cause no redraw.
        /// </summary>
        public OpAreaCursorInfo Cursor
        {
            get { return _cursor; }
            private set
            {
                if (null == _cursor && null == value) return;
                if (null != _cursor && null != value && _cursor.GeoRect.Equals(value.GeoRect) && _cursor.IsAdd == value.IsAdd) return;
                _cursor = value;
                RaisePropertyChanged("Cursor");
            }
        }

        /// <summary>
        /// Public setter, but the value is normally written by UpdateEncsInAreaCount, including
        /// from its background task.
        /// </summary>
        public int? EncsInAreaCount
        {
            get { return _encInAreaCount; }
            set
            {
                if (_encInAreaCount == value) return;
                _encInAreaCount = value;
                RaisePropertyChanged("EncsInAreaCount");
            }
        }

        protected override void ActivateInternal()
        {
            // The clone is a snapshot. Later edits to the global state below do not change it,
            // which lets DeactivateInternal restore the state as it was before activation.
            _productCatalogVisualState = (ProductCatalogVisualState) CurrentConfiguration.Instance.ProductCatalogVisualState.Clone();

            // Enables and shows only the ENC type that matches the vessel's EncDatabase, so the
            // map shows just the charts that can be in this vessel's area.
            CurrentConfiguration.Instance.ProductCatalogVisualState.SetPropertyToOnlyType("ENC", _vesselViewModel.VesselModel.VesselDetail.EncDatabase.ToString(), "IsEnabled", true);
            CurrentConfiguration.Instance.ProductCatalogVisualState.SetPropertyToOnlyType("ENC", _vesselViewModel.VesselModel.VesselDetail.EncDatabase.ToString(), "IsVisible", true);
            // IsActive is set before the updates, because UpdateVesselAreaQuadString writes global
            // map filters only while active.
            IsActive = true;
            UpdateVesselAreaQuadString();
            UpdateEncsInAreaCount();
        }

        public void LazyUpdate() { }

        /// <summary>
        /// Returning false means deactivation is postponed. In that case, the dialog callback later
        /// calls postDeactivationAction if the user discards or saves. Choosing Cancel leaves the
        /// module active. reactivationAction is always null.
        /// </summary>
        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;

            if (IsEditing)
            {
                // A save in progress blocks deactivation outright, with only an informational
                // dialog.
                if (IsSaving)
                {
                    MessageBoxEx.ShowDialog("Operational Area is being saved. Please wait.", string.Empty, MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None, null, null);
                    return false;
                }
                // If the edited tiles equal the stored area, there is nothing to lose. Editing is
                // dropped and deactivation is retried. With IsEditing now false, the second pass
                // restores the visual state and clears IsActive.
                if (null != _vesselViewModel.VesselModel 
                    && null != _vesselViewModel.VesselModel.VesselDetail
                    && null != _tileEditor 
                    && _tileEditor.GetQuadString().Equals(_vesselViewModel.VesselModel.VesselDetail.OperationalArea))
                {
                    DoCancelEditing();
                    DeactivateInternal(null, out reactivationAction);
                    return true;
                }

                MessageBoxEx.ShowDialog("Operational Area has been changed but changes have not been saved.\nDo you want to save changes?",
                                        "Please confirm", 
                                        MessageBoxEx.MessageBoxExButton.YesNoCancel,
                                        MessageBoxEx.IconType.Confirm,
                                        button =>
                                        {
                                            if (MessageBoxEx.Buttons.Cancel == button)
                                            {
                                                return;
                                            }
                                            // No discards the edits and finishes the deactivation
                                            // through the caller's continuation.
                                            if (MessageBoxEx.Buttons.No == button)
                                            {
                                                DoCancelEditing();
                                                if (null != postDeactivationAction)
                                                {
                                                    postDeactivationAction();
                                                }
                                                return;
                                            }
                                            // Yes passes the continuation into the save path,
                                            // which invokes it once the save flow ends.
                                            DoSaveChanges(postDeactivationAction);
                                        },
                                        null);
                return false;
            }
            // The check matters because deactivation before any activation has no snapshot to
            // restore.
            if (null != _productCatalogVisualState)
            {
                CurrentConfiguration.Instance.ProductCatalogVisualState.Reinitialize(_productCatalogVisualState);
            }
            IsActive = false;
            return true;
        }

        #endregion

        /// <summary>
        /// The editor is seeded from the current QuadString, so editing starts from the displayed
        /// area. The map pans there before IsEditing is raised.
        /// </summary>
        private void StartEditing(Object parameter)
        {
            _tileEditor = new TileEditor(QuadString);
            NavigateToOpArea();
            IsEditing = true;
        }

        /// <summary>
        /// Moves the map to the bounding box of all filled tiles, which are requested over the full
        /// latitude and longitude range. Any exception is swallowed, so a failed pan never stops
        /// editing from starting.
        /// </summary>
        private void NavigateToOpArea()
        {
            try
            {
                var navigateCommand = _vesselViewModel.ShowLocationRectCommand;
                if(null == navigateCommand || null == _tileEditor) return;
                List<LocationRect> tiles = _tileEditor.GetTiles(-90.0, -180.0, 90.0, 180.0);
                // An empty area yields no bounding box, and the map stays where it is.
                var locationMapRect = null != tiles && tiles.Count > 0 ? GeoTools.CalculateBounding(tiles) : null;
                if (null != locationMapRect)
                {
                    navigateCommand.Execute(locationMapRect);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Opens a modal dialog for copying operational area settings between vessels. Nothing here
        /// changes unless the dialog closes with a true DialogResult.
        /// </summary>
        private void Clone(Object parameter)
        {
            var panel = new ChooseVesselSettingsPanel();
            var viewModel = new VesselOpAreaCloneViewModel(_vesselViewModel, panel);
            panel.DataContext = viewModel;
            panel.Closed += (o2, args2) =>
                            {
                                // After a successful clone, a fresh editor is built from
                                // QuadString and the area, count and notice are refreshed from the
                                // vessel model.
                                if (panel.DialogResult.GetValueOrDefault())
                                {
                                    _tileEditor = new TileEditor(QuadString);
                                    UpdateVesselAreaQuadString();
                                    UpdateEncsInAreaCount();
                                    UpdateNotice();
                                }
                            };
            panel.ShowDialog();
        }

        /// <summary>
        /// If the tiles are unchanged from the stored area, Save acts like Cancel and no
        /// confirmation appears. Otherwise the save starts only from the confirmation callback.
        /// </summary>
        private void SaveChanges(Object parameter)
        {
            if (null != _vesselViewModel.VesselModel
                && null != _vesselViewModel.VesselModel.VesselDetail
                && null != _tileEditor
                && _tileEditor.GetQuadString().Equals(_vesselViewModel.VesselModel.VesselDetail.OperationalArea))
            {
                DoCancelEditing();
                return;
            }
            MessageBoxEx.ShowDialog("Do you really want to save changes of Operational Area?", "Please confirm", MessageBoxEx.MessageBoxExButton.YesNo,
                MessageBoxEx.IconType.Confirm,
                button =>
                {
                    if (MessageBoxEx.Buttons.Ok != button) return;
                    DoSaveChanges();
                },
                null);
        }

        /// <summary>
        /// Finds the ECDIS with the smallest MaxCellsInOpArea. Entries without a limit count as
        /// int.MaxValue and are never picked. For example, with limits 2000, none and 1200, it
        /// picks 1200; a count of 1300 then returns false. A null EncsInAreaCount also returns
        /// false, because the lifted comparison with null is false.
        /// </summary>
        private bool IsEncsCountMeetsRequirements(out EcdisViewModel ecdis)
        {
            var ecdisInfos = _vesselViewModel.VesselModel.VesselReportsSubModel.GetEcdisInfos();
            ecdis = null;
            if (null != ecdisInfos)
            {
                foreach (var info in ecdisInfos)
                {
                    int minCount = ecdis?.MaxCellsInOpArea ?? int.MaxValue;
                    if (info.MaxCellsInOpArea.GetValueOrDefault(int.MaxValue) < minCount)
                    {
                        ecdis = info;
                    }
                }
            }

            // True when no ECDIS has a limit or the count is strictly below the smallest limit, so
            // a count equal to the limit fails.
            return null == ecdis || !ecdis.MaxCellsInOpArea.HasValue || EncsInAreaCount < ecdis.MaxCellsInOpArea.Value;
        }

        /// <summary>
        /// Sets IsSaving on the calling thread, so clicks and a second deactivation are refused at
        /// once. The rest runs on a new Task. postSaveAction is present only when the save was
        /// triggered from deactivation.
        /// </summary>
        private void DoSaveChanges(Action postSaveAction = null)
        {
            IsSaving = true;
            new Task(() =>
                     {
                         try
                         {
                             EcdisViewModel ecdis;
                             if (!IsEncsCountMeetsRequirements(out ecdis))
                             {
                                 var messageTemplate = "Please note that expanding the Operation Area to more than {0} ENC will cause the import to your {1} ECDIS to take very long time.\nDo you want to continue?";
                                 // Uses the chosen ECDIS limit in the warning text, with 1500 as
                                 // the fallback number.
                                 int num = null == ecdis || !ecdis.MaxCellsInOpArea.HasValue ? 1500 : ecdis.MaxCellsInOpArea.Value;
                                 // Uses the ECDIS OEM name in the warning, or a fixed default name
                                 // when it is missing.
                                 var ecdisType = null != ecdis && !String.IsNullOrEmpty(ecdis.Oem) ? ecdis.Oem : "Transas";
                                 MessageBoxEx.ShowDialog(String.Format(messageTemplate, num, ecdisType),
                                                         "Please confirm",
                                                         MessageBoxEx.MessageBoxExButton.YesNo,
                                                         MessageBoxEx.IconType.Confirm,
                                                         button =>
                                                         {
                                                             // Declining ends the save. From deactivation, edits
                                                             // are discarded and deactivation continues; from the
                                                             // Save command, editing stays open with the changes
                                                             // kept.
                                                             if (MessageBoxEx.Buttons.Ok != button)
                                                             {
                                                                 IsSaving = false;
                                                                 if (null != postSaveAction)
                                                                 {
                                                                     DoCancelEditing();
                                                                     postSaveAction();
                                                                 }
                                                                 return;
                                                             }
                                                             // On confirmation, SaveOpArea runs on another Task
                                                             // rather than inside the dialog callback.
                                                             new Task(() => SaveOpArea(postSaveAction)).Start();
                                                         },
                                                         null);
                             }
                             else
                             {
                                 SaveOpArea(postSaveAction);
                             }
                         }
                         catch (Exception e)
                         {
                             // Exceptions from the check or the dialog clear IsSaving. Without
                             // this, clicks and deactivation would stay blocked.
                             Logger.Log(Logger.LoggingType.Error, "[VesselOpAreaSubViewModel.DoSaveChanges.Task]", String.Empty, e);
                             IsSaving = false;
                             MessageBoxEx.ShowDialog("Failed to save Operational Area", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);
                         }
                     }).Start();
        }

        /// <summary>
        /// Persists QuadString through the vessel's op-area submodel and turns the result into a
        /// user message. IsSaving stays true until the user has dealt with any follow-up question.
        /// postSaveAction runs after the last dialog closes.
        /// </summary>
        private void SaveOpArea(Action postSaveAction = null)
        {
            try
            {
                var subModel = _vesselViewModel.VesselModel.VesselOpAreaSubModel;
                // QuadString is read once, so the value saved is the value that was confirmed,
                // even if the property changes during the call.
                var quadString = QuadString;
                var result = subModel.SaveOperationalArea(quadString);
                // NotSet is treated as a failure. Editing and the editor are kept, so the user can
                // retry.
                if (ModificationResultEnum.NotSet == result)
                {
                    IsSaving = false;
                    MessageBoxEx.ShowDialog("Failed to save Operational Area", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);
                    return;
                }
                // Leaving edit mode before refreshing makes UpdateCursor clear the cursor and
                // makes the count use the saved QuadString.
                IsEditing = false;
                _tileEditor = null;
                UpdateCursor();
                UpdateEncsInAreaCount();
                // Online mode reports how the back end handled the change. Offline mode only
                // confirms a local draft.
                if (ApplicationWorkingMode.Offline != CurrentConfiguration.Instance.Mode)
                {
                    // Stays null unless the result needs a second decision from the user. Its
                    // nullness decides the dialog icon, when IsSaving is cleared, and what the OK
                    // callback does.
                    MessageBoxEx.OnClosedAction infoCallback = null;
                    var message = "Operational area has been saved successfully.";
                    if (ModificationResultEnum.SetNavStickOnly == result)
                    {
                        message += "\r\nPlease update your NavStick using NavSync to reflect the changes to the Operational Area.";
                    }
                    else if (ModificationResultEnum.SetAutoNavBox == result)
                    {
                        message += string.Format("\r\nRequest for data updating will be sent automatically to the NavBox on {0}.", _vesselViewModel.VesselModel.VesselDetail.Name);
                    }
                    else if (ModificationResultEnum.SetAutoNavBoxNoChanges == result)
                    {
                        message += string.Format("\r\nData updating is not needed on the NavBox on {0}.", _vesselViewModel.VesselModel.VesselDetail.Name);
                    }
                    else if (ModificationResultEnum.SetNavBoxUpdateBlocked == result)
                    {
                        message += "\r\nData updating on the NavBox has been blocked.";
                    }
                    else if (ModificationResultEnum.SetAutoNavBoxNotSent == result)
                    {
                        // When manual updates are allowed, the success dialog also asks whether to
                        // send an update request now.
                        if (!_vesselViewModel.VesselModel.VesselDetail.CanUpdateNavBoxManually)
                        {
                            message += "\r\nAutomatic data updating on the NavBox is disabled.";
                        }
                        else
                        {
                            message += string.Format("\r\nDo you want to send a data update request to the NavBox on {0}?", _vesselViewModel.VesselModel.VesselDetail.Name);
                            infoCallback = button =>
                                           {
                                               if (MessageBoxEx.Buttons.Ok == button)
                                               {
                                                   // IsSaving is cleared and postSaveAction runs only
                                                   // in the completion callback passed to the send
                                                   // command, which keeps the module busy while the
                                                   // request is sent.
                                                   _vesselViewModel.VesselReportsSubViewModel.SendNavBoxUpdateCommand.Execute((Action)(() =>
                                                                                                                                      {
                                                                                                                                          IsSaving = false;
                                                                                                                                          postSaveAction?.Invoke();
                                                                                                                                      }));
                                                   return;
                                               }
                                               IsSaving = false;
                                               postSaveAction?.Invoke();
                                           };
                        }
                    }
                    // With no follow-up question, the save is finished before the dialog shows.
                    // Otherwise IsSaving is cleared later, by infoCallback.
                    if (null == infoCallback)
                    {
                        IsSaving = false;
                    }
                    MessageBoxEx.ShowDialog(message,
                                            "Succeeded",
                                            MessageBoxEx.MessageBoxExButton.Ok,
                                            null != infoCallback ? MessageBoxEx.IconType.Info : MessageBoxEx.IconType.None,
                                            button =>
                                            {
                                                // The success dialog's callback either finishes the
                                                // deactivation directly or hands the pressed button
                                                // to infoCallback.
                                                if (null == infoCallback)
                                                {
                                                    postSaveAction?.Invoke();
                                                    return;
                                                }
                                                infoCallback(button);
                                            },
                                            null);
                }
                else
                {
                    // The offline branch never asks anything further, so IsSaving is cleared
                    // before the message.
                    IsSaving = false;
                    MessageBoxEx.ShowDialog("Operational area draft has been saved successfully",
                                            "Succeeded",
                                            MessageBoxEx.MessageBoxExButton.Ok,
                                            MessageBoxEx.IconType.None,
                                            button =>
                                            {
                                                postSaveAction?.Invoke();
                                            },
                                            null);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.LoggingType.Error, "[VesselOpAreaSubViewModel.SaveOpArea.Task]", String.Empty, e);
                IsSaving = false;
                MessageBoxEx.ShowDialog("Failed to save Operational Area", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);
            }
        }

        /// <summary>
        /// Same short path as SaveChanges: unchanged tiles cancel without asking; otherwise the
        /// user must confirm discarding.
        /// </summary>
        private void CancelEditing(Object parameter)
        {
            if (null != _vesselViewModel.VesselModel
                && null != _vesselViewModel.VesselModel.VesselDetail
                && null != _tileEditor
                && _tileEditor.GetQuadString().Equals(_vesselViewModel.VesselModel.VesselDetail.OperationalArea))
            {
                DoCancelEditing();
                return;
            }
            MessageBoxEx.ShowDialog("Do you really want to undo all changes to Operational Area?", "Please confirm", MessageBoxEx.MessageBoxExButton.YesNo,
                                    MessageBoxEx.IconType.Confirm,
                                    button =>
                                    {
                                        if (MessageBoxEx.Buttons.Ok != button) return;
                                        DoCancelEditing();
                                    },
                                    null);
        }

        /// <summary>
        /// Drops the editor and leaves edit mode first. UpdateVesselAreaQuadString then falls back
        /// to the stored area, and the cursor becomes null.
        /// </summary>
        private void DoCancelEditing()
        {
            IsEditing = false;
            _tileEditor = null;
            UpdateCursor();
            UpdateVesselAreaQuadString();
            UpdateEncsInAreaCount();
        }

        /// <summary>
        /// Toggles the clicked tile, but only while editing and not saving, with a visible cursor.
        /// </summary>
        private void OnMouseLeftButtonClick(Object parameter)
        {
            if (!IsEditing || IsSaving || null == _cursor || null == _tileEditor) return;
            var location = parameter as Location;
            if (null == location) return;
            // Longitude is wrapped into the -180..180 range, because the map can report positions
            // past the antimeridian and tiles are indexed in that range.
            location = new Location(location.Latitude, GeoTools.MapLongitudeTo180_180(location.Longitude));
            bool isAlreadyFilled;
            // The click applies only if it hits the same tile the cursor shows, with the same add
            // or remove intent. A click from a stale cursor, after a zoom or a concurrent change,
            // does nothing.
            if (!_tileEditor.GetLocationRect(location, ZoomLevel, out isAlreadyFilled).Equals(_cursor.GeoRect) || isAlreadyFilled == _cursor.IsAdd) return;
            // Fills the tile if it was empty and clears it if it was filled. The area string,
            // cursor and count are then rebuilt in that order, because the count reads QuadString.
            _tileEditor.SetQuad(location.Latitude, location.Longitude, ZoomLevel, !isAlreadyFilled, false);
            UpdateVesselAreaQuadString();
            UpdateCursor();
            UpdateEncsInAreaCount();
        }

        /// <summary>
        /// Chooses the area source: the editor while editing, otherwise the vessel's stored
        /// OperationalArea. While active, it also replaces the global map filters to match.
        /// </summary>
        private void UpdateVesselAreaQuadString()
        {
            if (IsEditing && null != _tileEditor)
            {
                QuadString = _tileEditor.GetQuadString();
            }
            else
            {
                // With no vessel detail, QuadString is null and, if active, only the basic filter
                // is installed, so no area is highlighted.
                if (null == _vesselViewModel.VesselModel || null == _vesselViewModel.VesselModel.VesselDetail)
                {
                    QuadString = null;
                    if (IsActive)
                    {
                        CurrentConfiguration.Instance.ProductCatalogVisualState.ProductFilters = new ProductCatalogFilters(
                            new ObservableCollection<IProductCatalogFilter> { new BasicProductCatalogFilter(true, true) },
                            new List<MapLegendItem>
                            {
                                new MapLegendItem(FeatureType.ChartPays, "ENC activated for PAYS (Pay-As-You-Sail)"),
                                new MapLegendItem(FeatureType.TileCursorRemove, "ENC not activated for PAYS (Pay-As-You-Sail)\r\nand Paper Charts"),
                            });
                    }
                    return;
                }
                QuadString = _vesselViewModel.VesselModel.VesselDetail.OperationalArea;
            }
            // While active, the basic filter plus the area filter built from the new QuadString
            // replace the previous filters.
            if (IsActive)
            {
                CurrentConfiguration.Instance.ProductCatalogVisualState.ProductFilters = new ProductCatalogFilters(
                    new ObservableCollection<IProductCatalogFilter>
                    {
                        new BasicProductCatalogFilter(true, true),
                        new OperationalAreaProductFilter(QuadString)
                    },
                    new List<MapLegendItem>
                    {
                        new MapLegendItem(FeatureType.ChartPays, "ENC activated for PAYS (Pay-As-You-Sail)"),
                        new MapLegendItem(FeatureType.TileCursorRemove, "ENC not activated for PAYS (Pay-As-You-Sail)")
                    });
            }
        }

        /// <summary>
        /// Builds the explanatory notice shown with the area. A subscription-specific sentence is
        /// appended for three subscription types; any other type, or a missing vessel detail, gets
        /// only the common text.
        /// </summary>
        private void UpdateNotice()
        {
            string notice =
                "  The Operational Area is used to indicate the area in which the vessel is likely to operate in the foreseeable future. All ENCs in this area will be kept up to date on the NavStick by NavSync/NavBox. This means that the weekly communication costs will depend on the size of the operational area. If the area is extended, the next update will contain a larger amount of data, since some ENCs which were previously not updated now needs to be brought up to date.\r\n" +
                "  All ENCs within the operational area which are available for PAYS will be installed on the ECDIS and are immediately available for use in planning. Some hydrographic offices do not support the PAYS licensing model. ENCs from these offices are shown in red.\r\n";
            if (_vesselViewModel.VesselModel != null && _vesselViewModel.VesselModel.VesselDetail != null)
            {
                switch (_vesselViewModel.VesselModel.VesselDetail.EncSubscriptionType)
                {
                    case EncSubscriptionType.PreferPays:
                        notice += "  Use the 'Ordering'-tab to license ENCs which are not available for PAYS.";
                        break;
                    case EncSubscriptionType.PreferStandardSubscription:
                        notice += @"   Use the 'Ordering'-tab to license ENCs using the traditional subscription model (for cost optimization, or for ENCs which are not available for PAYS)";
                        break;
                    case EncSubscriptionType.StandardSubscriptionOnly:
                        notice += "   Use the 'Ordering'-tab to license ENCs using the traditional subscription model.";
                        break;
                }
            }
            OperationalAreaNotice = notice;
        }

        /// <summary>
        /// Clears the cursor whenever a click could not act on it. Otherwise it describes the tile
        /// under the mouse at the current zoom, with IsAdd set when that tile is still empty.
        /// </summary>
        private void UpdateCursor()
        {
            if (!IsEditing || IsSaving || null == _tileEditor || null == _mousePosition)
            {
                Cursor = null;
                return;
            }
            bool isAlreadyFilled;
            var rect = _tileEditor.GetLocationRect(_mousePosition, ZoomLevel, out isAlreadyFilled);
            Cursor = new OpAreaCursorInfo
            {
                GeoRect = rect,
                IsAdd = !isAlreadyFilled
            };
        }

        /// <summary>
        /// Clears the count at once, so the view shows an unknown value. It then counts on a
        /// background Task the orderable ENCs of the vessel's database that intersect the current
        /// area.
        /// </summary>
        private void UpdateEncsInAreaCount()
        {
            EncsInAreaCount = null;
            if (null == _vesselViewModel.VesselModel || null == _vesselViewModel.VesselModel.VesselDetail)
            {
                return;
            }
            new Task(() =>
                     {
                         try
                         {
                             // The area is captured once. A null area, missing catalog or missing
                             // ENC type ends the task with the count left null.
                             var quadString = QuadString;
                             if (null == quadString)
                             {
                                 return;
                             }
                             var geoIndexedChartCatalog = ChartCatalogManager.Instance.ChartCatalog != null ? ChartCatalogManager.Instance.ChartCatalog.GeoIndexedCatalog : null;
                             if (null == geoIndexedChartCatalog)
                             {
                                 return;
                             }
                             var geoIndexedType = geoIndexedChartCatalog.GetGeoIndexedType("ENC", _vesselViewModel.VesselModel.VesselDetail.EncDatabase.ToString());
                             if (null == geoIndexedType)
                             {
                                 return;
                             }
                             // A separate TileEditor is built from the captured string, so the
                             // count never touches the editor used for editing.
                             var tileEditor = new TileEditor(quadString);
                             // A product counts only if its bounds intersect a filled tile and its
                             // CanBeOrdered flag is set. A missing flag counts as not set.
                             int count = geoIndexedType.Products.Count(product => tileEditor.IntersectsRect(product.Bounding.South, product.Bounding.West, product.Bounding.North, product.Bounding.East) && product.Product.IsFlagSet(Product.KnownFlags.CanBeOrdered.ToString()).GetValueOrDefault());
                             // If QuadString changed while counting, this result is stale and is
                             // dropped, and the later recount supplies the value. String
                             // inequality here compares contents.
                             if (quadString != QuadString)
                             {
                                 return;
                             }
                             EncsInAreaCount = count;
                         }
                         catch (Exception e)
                         {
                             Logger.Log(Logger.LoggingType.Error, "[VesselOpAreaSubViewModel.UpdateEncsInAreaCount.Task]", String.Empty, e);
                         }
                     }).Start();
        }

        /// <summary>
        /// Map filter that colours every product by licensing model and clips its drawing to the
        /// area tiles.
        /// </summary>
        private class OperationalAreaProductFilter : IProductCatalogFilter
        {
            private readonly IProductClip _clip;
            public OperationalAreaProductFilter(string quadString)
            {
                // One clip instance is shared by every product this filter processes, so its tile
                // grid is parsed once per filter.
                _clip = new OperationalAreaProductClip(quadString);
            }

            /// <summary>
            /// No product is excluded before processing.
            /// </summary>
            public ProductCatalogFilterResults PreprocessProduct(Product product, Product parentProduct, ProductCatalogVisualState visualState)
            {
                return ProductCatalogFilterResults.Draw;
            }

            public ProductCatalogFilterResults ProcessProduct(Product product, Product parentProduct, LocationRect bounding, ProductCatalogFilterArguments arguments, ref Color fillColor, ref Color strokeColor, out IProductClip productClip)
            {
                productClip = _clip;
                // Top-level products are their own parent, so the licensing check always has a
                // product to test.
                if (null == parentProduct) parentProduct = product;
                var paysProduct = BasicProductCatalogFilter.IsPaysProduct(parentProduct);
                var color = arguments.ColorTable.GetColor(paysProduct ? FeatureType.ChartPays : FeatureType.TileCursorRemove);
                // The opacity comes from the product's size relative to the visible map. A product
                // that would be nearly invisible, below 0.01, is skipped instead of drawn.
                var opacity = BasicProductCatalogFilter.SizeToOpacity(bounding.Width, arguments.MapBounding.Width, bounding.Height, arguments.MapBounding.Height);
                if (opacity < 0.01) return ProductCatalogFilterResults.SkipProduct;
                fillColor = color;
                // Alpha is halved and scaled by opacity. For example, alpha 255 at opacity 0.4
                // gives 0.5 * 255 * 0.4 = 51.
                fillColor.A = (byte) (0.5 * fillColor.A * opacity);
                strokeColor = color;
                strokeColor.A = (byte)(0.5 * strokeColor.A * opacity);
                return ProductCatalogFilterResults.Draw;
            }
        }

        /// <summary>
        /// Clips a product's drawing to the filled tiles of one quad string.
        /// </summary>
        public class OperationalAreaProductClip : IProductGeoRectsClip, IProductClip
        {
            /// <summary>
            /// Each instance builds its TileEditor lazily on first use and keeps it from then on.
            /// </summary>
            private readonly string _quadString;

            public OperationalAreaProductClip(string quadString)
            {
                _quadString = quadString;
            }

            private TileEditor TileEditor { get; set; }

            /// <summary>
            /// Returns only the filled tiles that fall within the given bounds. The rectangle's
            /// south, west, north and east values are passed in the order GetTiles expects.
            /// </summary>
            public System.Collections.Generic.IEnumerable<LocationRect> GetClipRects(LocationRect bounding)
            {
                if (null == TileEditor)
                {
                    TileEditor = new TileEditor(_quadString);
                }
                return TileEditor.GetTiles(bounding.South, bounding.West, bounding.North, bounding.East);
            }
        }
    }
}
