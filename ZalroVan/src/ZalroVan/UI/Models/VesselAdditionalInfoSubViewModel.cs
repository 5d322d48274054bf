/*
 * Loads a vessel's additional info off the UI thread and lets the user view or replace the
 * vessel's image, add, edit or delete crew picture links, and edit its NavTV configuration. Each
 * server call runs in a started Task with a vessel id read beforehand on the UI thread. The result
 * is posted back through the dispatcher, where IsLoading or IsSaving is cleared and failures are
 * shown. A successful image change, crew picture save or delete calls LazyUpdate, which marks the
 * data stale and reloads at once if the tab is active. The NavTV configuration is held twice, as
 * the saved one and as an edited copy, and the two are compared when the tab is left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Panels;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The vessel panel's additional info tab: the vessel's image, its crew pictures (links with
    /// titles) and its NavTV configuration. The data is loaded off the UI thread when the tab opens
    /// for the first time or after a refresh, and applied through the dispatcher.
    /// </summary>
    internal class VesselAdditionalInfoSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        /// <summary>
        /// Source of the vessel id, and handed to the image panels.
        /// </summary>
        private readonly VesselViewModel _vesselViewModel;
        /// <summary>
        /// The load, fetch, save and delete calls below go through this object, and
        /// ChangeVesselImage hands it to the image panel for the upload.
        /// </summary>
        private readonly VesselAdditionalInfoSubModel _subModel = new VesselAdditionalInfoSubModel();

        private bool _isLoading;
        private bool _isSaving;
        /// <summary>
        /// Starts true so the first activation loads. Load clears it, and LazyUpdate or a failed
        /// load sets it again.
        /// </summary>
        private bool _isUpdateNeeded = true;
        private ImageSource _vesselPreviewImage;
        private IList<VesselCrewPictureInfoViewModel> _crewPictures;
        private bool _isNavTvConfigurationAvailable;
        private NavTvConfigurationViewModel _navTvConfiguration;
        /// <summary>
        /// The configuration last loaded or saved, or null when none was loaded. Cancel and the
        /// "No" answer rebuild the edited copy from it.
        /// </summary>
        private NavTvConfigurationViewModel _savedNavTvConfiguration;
        private string _newCrewPictureTitle;
        private string _newCrewPictureUri;

        public VesselAdditionalInfoSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;

            ShowVesselImageCommand = new DelegateCommand(ShowVesselImage);
            ChangeVesselImageCommand = new DelegateCommand(ChangeVesselImage);
            AddCrewPictureCommand = new DelegateCommand(AddCrewPicture);
            UpdateCrewPictureCommand = new DelegateCommand(UpdateCrewPicture);
            DeleteCrewPictureCommand = new DelegateCommand(DeleteCrewPicture);
            // The button passes no follow-up action; only the deactivation dialog passes one.
            SaveNavTvConfigurationCommand = new DelegateCommand(parameter => SaveNavTvConfiguration(null));
            // Drops the edits by building a fresh copy from the saved configuration.
            CancelNavTvConfigurationCommand = new DelegateCommand(parameter => NavTvConfiguration = new NavTvConfigurationViewModel(_savedNavTvConfiguration));
        }

        #region Commands

        public ICommand ShowVesselImageCommand { get; private set; }

        public ICommand ChangeVesselImageCommand { get; private set; }

        public ICommand AddCrewPictureCommand { get; private set; }

        /// <summary>
        /// Takes the crew picture (a VesselCrewPictureInfoViewModel) whose title or link was edited.
        /// </summary>
        public ICommand UpdateCrewPictureCommand { get; private set; }

        /// <summary>
        /// Takes the crew picture (a VesselCrewPictureInfoViewModel) to delete.
        /// </summary>
        public ICommand DeleteCrewPictureCommand { get; private set; }

        public ICommand SaveNavTvConfigurationCommand { get; private set; }

        public ICommand CancelNavTvConfigurationCommand { get; private set; }

        #endregion

        #region Properties

        /// <summary>
        /// Set while the additional info or the full image is being fetched. The setter raises a
        /// change only when the value really changes.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                RaisePropertyChanged();
            }
        }

        public bool IsSaving
        {
            get { return _isSaving; }
            private set
            {
                if (_isSaving == value) return;
                _isSaving = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the flags above, this setter raises a change on every set, even for the same
        /// image.
        /// </summary>
        public ImageSource VesselPreviewImage
        {
            get { return _vesselPreviewImage; }
            private set
            {
                _vesselPreviewImage = value;
                RaisePropertyChanged();
            }
        }

        public IList<VesselCrewPictureInfoViewModel> CrewPictures
        {
            get { return _crewPictures; }
            private set
            {
                _crewPictures = value;
                RaisePropertyChanged();
            }
        }

        public bool IsNavTvConfigurationAvailable
        {
            get { return _isNavTvConfigurationAvailable; }
            private set
            {
                if (_isNavTvConfigurationAvailable == value) return;
                _isNavTvConfigurationAvailable = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The copy the tab edits; the saved configuration stays apart until the copy is saved.
        /// </summary>
        public NavTvConfigurationViewModel NavTvConfiguration
        {
            get { return _navTvConfiguration; }
            private set
            {
                _navTvConfiguration = value;
                RaisePropertyChanged();
            }
        }

        public string NewCrewPictureTitle
        {
            get { return _newCrewPictureTitle; }
            set
            {
                _newCrewPictureTitle = value;
                RaisePropertyChanged();
            }
        }

        public string NewCrewPictureUri
        {
            get { return _newCrewPictureUri; }
            set
            {
                _newCrewPictureUri = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// False while no copy exists. When nothing was saved, the copy is compared with one built
        /// from null, so a copy that still equals that empty configuration counts as unchanged.
        /// </summary>
        private bool IsNavTvConfigurationChanged
        {
            get { return NavTvConfiguration != null && !NavTvConfiguration.Equals(_savedNavTvConfiguration ?? new NavTvConfigurationViewModel((NavTvConfigurationViewModel)null)); }
        }

        /// <summary>
        /// The id is nullable; a vessel without one gives 0.
        /// </summary>
        private int VesselId
        {
            get { return _vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault(); }
        }

        #endregion

        #region ISubViewModel

        /// <summary>
        /// The data is loaded again the next time the tab opens, or at once when it is open.
        /// </summary>
        public void LazyUpdate()
        {
            // The flag is set first, so a tab that is not active loads on its next activation.
            _isUpdateNeeded = true;
            if (IsActivated)
                Load();
        }

        #endregion

        #region Activation

        protected override void ActivateInternal()
        {
            // Activation loads only when the data is stale, so switching back to the tab keeps
            // what is already shown.
            if (_isUpdateNeeded)
                Load();
        }

        /// <summary>
        /// Unsaved NavTV changes hold the tab open until the user saves, drops or keeps them; the
        /// answer comes later, and postDeactivationAction then finishes the switch.
        /// </summary>
        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            // No reactivation action is ever offered.
            reactivationAction = null;
            // Nothing unsaved, so deactivation goes ahead at once.
            if (!IsNavTvConfigurationChanged)
                return true;

            MessageBoxEx.ShowDialog("NavTV configuration has been changed but changes have not been saved.\nDo you want to save changes?",
                "Please confirm", MessageBoxEx.MessageBoxExButton.YesNoCancel, MessageBoxEx.IconType.Confirm,
                button =>
                {
                    // Cancel keeps the tab and its edits, and postDeactivationAction is not run.
                    if (MessageBoxEx.Buttons.Cancel == button)
                        return;

                    if (MessageBoxEx.Buttons.No == button)
                    {
                        // No drops the edits by rebuilding the copy from the saved configuration,
                        // then finishes the switch.
                        NavTvConfiguration = new NavTvConfigurationViewModel(_savedNavTvConfiguration);
                        postDeactivationAction?.Invoke();
                        return;
                    }

                    // Yes saves; the switch finishes only if the save succeeds, since the save
                    // runs its action only then.
                    SaveNavTvConfiguration(postDeactivationAction);
                });
            // False defers deactivation until the dialog callback runs.
            return false;
        }

        #endregion

        private void Load()
        {
            // Cleared up front, so a LazyUpdate that arrives during this load sets it again and,
            // if the tab is active, starts another load.
            _isUpdateNeeded = false;
            IsLoading = true;
            // Read on the UI thread so the task uses the vessel that was current when the load
            // started.
            var vesselId = VesselId;

            new Task(() =>
            {
                try
                {
                    // A null result is treated as a failed load on the UI thread below.
                    var additionalInfo = _subModel.GetVesselAdditionalInfo(vesselId);
                    // The preview is decoded here; the frozen image may then be handed to the UI.
                    var previewImage = BitmapHelper.LoadImage(additionalInfo?.PreviewImageBytes);

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // On failure the data is marked stale so the next activation retries. The
                        // fields below are still reset to empty values.
                        if (additionalInfo == null)
                        {
                            _isUpdateNeeded = true;
                            MessageBoxEx.ShowDialog("Failed to load vessel additional info", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        }

                        VesselPreviewImage = previewImage;
                        // A missing list becomes an empty one, so the view always gets a list.
                        CrewPictures = additionalInfo?.CrewPicturesInfo ?? new List<VesselCrewPictureInfoViewModel>();
                        IsNavTvConfigurationAvailable = additionalInfo?.IsNavTvConfigurationAvailable ?? false;
                        // The edited copy is built from the value just stored, so freshly loaded
                        // data counts as unchanged.
                        _savedNavTvConfiguration = additionalInfo?.NavTvConfiguration;
                        NavTvConfiguration = new NavTvConfigurationViewModel(_savedNavTvConfiguration);
                        IsLoading = false;
                    }));
                }
                catch (Exception ex)
                {
                    // An exception while loading or decoding skips the dispatcher call. Nothing is
                    // shown, but the error is logged and IsLoading is cleared.
                    IsLoading = false;
                    Logger.Log(Logger.LoggingType.Error, "[VesselAdditionalInfoSubViewModel.Load.Task]", String.Empty, ex);
                }
            }).Start();
        }

        /// <summary>
        /// Shows the vessel's image in full size.
        /// </summary>
        private void ShowVesselImage(object parameter)
        {
            // Read before the task starts, as in Load.
            var vesselId = VesselId;
            IsLoading = true;

            new Task(() =>
            {
                var imageBytes = _subModel.GetVesselImage(vesselId);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    IsLoading = false;
                    // Both a null result and an empty array count as failure.
                    if (imageBytes == null || imageBytes.Length == 0)
                    {
                        MessageBoxEx.ShowDialog("Failed to load Image of Vessel", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }

                    var panel = new VesselImagePanel();
                    panel.DataContext = new VesselImageViewModel(_vesselViewModel, imageBytes, panel, null);
                    // The full-size image is shown modally with the fetched bytes.
                    panel.ShowDialog();
                }));
            }).Start();
        }

        /// <summary>
        /// Lets the user pick an image file and shows it with the content terms; the panel uploads
        /// it when the user agrees, and the preview is then loaded again.
        /// </summary>
        private void ChangeVesselImage(object parameter)
        {
            var dialog = new OpenFileDialog
            {
                Filter = "Image files (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif",
                Multiselect = false
            };
            // ShowDialog returns a nullable bool; both false and null mean the user gave up.
            if (dialog.ShowDialog() != true)
                return;

            var panel = new VesselImagePanel();
            // This constructor gets the chosen file and the sub model rather than image bytes, so
            // the panel itself does the upload.
            panel.DataContext = new VesselImageViewModel(_vesselViewModel, new FileInfo(dialog.FileName), _subModel, panel);
            // Only a true result reloads, so the preview is refreshed only after an upload went
            // through.
            if (panel.ShowDialog() == true)
                LazyUpdate();
        }

        private void AddCrewPicture(object parameter)
        {
            // Both fields are required: a title that is not blank and an absolute, well-formed
            // link. A link without a scheme is rejected.
            if (string.IsNullOrWhiteSpace(NewCrewPictureTitle) || !Uri.IsWellFormedUriString(NewCrewPictureUri, UriKind.Absolute))
            {
                MessageBoxEx.ShowDialog("Please enter a title and a valid link of the picture", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                return;
            }

            // A null id means a new picture. The input fields are cleared only after the server
            // accepts it, so a failed add keeps what the user typed.
            SaveCrewPicture(null, NewCrewPictureUri, NewCrewPictureTitle, () =>
            {
                NewCrewPictureTitle = null;
                NewCrewPictureUri = null;
            });
        }

        private void UpdateCrewPicture(object parameter)
        {
            // A picture without an id is not on the server yet and is ignored.
            if (parameter is VesselCrewPictureInfoViewModel picture && picture.Id.HasValue)
                SaveCrewPicture(picture.Id, picture.UriPath, picture.Title, null);
        }

        /// <summary>
        /// Adds a picture (no id) or updates one, then reloads the list the server holds.
        /// </summary>
        private void SaveCrewPicture(int? pictureId, string uri, string title, Action succeededAction)
        {
            var vesselId = VesselId;
            IsSaving = true;

            new Task(() =>
            {
                // False here shows an error and skips both succeededAction and the reload.
                var isSucceeded = _subModel.SetVesselCrewImage(vesselId, pictureId, uri, title);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    IsSaving = false;
                    if (!isSucceeded)
                    {
                        MessageBoxEx.ShowDialog("Failed to save crew picture", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }

                    succeededAction?.Invoke();
                    // The reload replaces CrewPictures with the server's list, including any new
                    // id.
                    LazyUpdate();
                }));
            }).Start();
        }

        private void DeleteCrewPicture(object parameter)
        {
            var picture = parameter as VesselCrewPictureInfoViewModel;
            // A picture without an id has nothing to delete on the server.
            if (picture == null || !picture.Id.HasValue)
                return;

            MessageBoxEx.ShowDialog($"Do you want to delete the crew picture \"{picture.Title}\"?", "Please confirm",
                MessageBoxEx.MessageBoxExButton.YesNo, MessageBoxEx.IconType.Confirm,
                button =>
                {
                    if (MessageBoxEx.Buttons.Ok != button)
                        return;

                    // The id is read when the user answers, not when the command ran.
                    var vesselId = VesselId;
                    IsSaving = true;
                    new Task(() =>
                    {
                        var isSucceeded = _subModel.DeleteVesselImage(vesselId, picture.Id.Value);
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            IsSaving = false;
                            if (!isSucceeded)
                                MessageBoxEx.ShowDialog("Failed to delete crew picture", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                            else
                                LazyUpdate();
                        }));
                    }).Start();
                });
        }

        /// <summary>
        /// Saves the edited copy; on success it becomes the saved configuration and
        /// postSaveAction runs.
        /// </summary>
        private void SaveNavTvConfiguration(Action postSaveAction)
        {
            var vesselId = VesselId;
            // The copy is taken on the UI thread, so edits made while the save runs change neither
            // what is sent nor what is stored as saved.
            var configuration = new NavTvConfigurationViewModel(NavTvConfiguration);
            IsSaving = true;

            new Task(() =>
            {
                var isSucceeded = _subModel.SetVesselNavTvConfiguration(vesselId, configuration);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    IsSaving = false;
                    if (!isSucceeded)
                    {
                        MessageBoxEx.ShowDialog("Failed to save NavTV configuration", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }

                    // The sent copy becomes the saved one. Edits made during the save therefore
                    // still count as changed.
                    _savedNavTvConfiguration = configuration;
                    // After a failure this action is not run, so a deactivation waiting on the
                    // save does not finish.
                    postSaveAction?.Invoke();
                }));
            }).Start();
        }
    }
}
