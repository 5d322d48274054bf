/*
 * View model for a dialog that shows a vessel image and can save it. The image comes either from
 * bytes passed in, or from a file read on a background task and then handed to the UI dispatcher.
 * SetImage keeps the raw bytes and decodes them. If decoding fails, it shows an error and closes
 * the dialog. Save uploads the bytes through the additional-info sub-model on a background task,
 * reports the result on the dispatcher, and closes the owner window with DialogResult true on
 * success. IsBusy stays true while a file read or a save is running.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ZalroVan.Auxiliary;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
	internal class VesselImageViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// The raw bytes are kept because Save uploads them, while VesselImage holds only the
		/// decoded form.
		/// </summary>
		private byte[] _imageData;
		private ImageSource _vesselImage;
		private VesselAdditionalInfoSubModel _vesselAdditionalInfoSubModel;
		private VesselViewModel _vesselViewModel;
		private bool _isBusy;

		public VesselImageViewModel(VesselViewModel model, FileInfo fileInfo,
			VesselAdditionalInfoSubModel vesselAdditionalInfoSubModel, Window ownerWindow, bool isImagePreview = false)
		{
			// Set before the asynchronous file read starts. Each completion path of
			// GetImageFromFile clears it.
			IsBusy = true;
			Initialize(model, vesselAdditionalInfoSubModel, ownerWindow, isImagePreview);
			GetImageFromFile(fileInfo);
		}

		/// <summary>
		/// The image loads synchronously here, so IsBusy is never raised.
		/// </summary>
		public VesselImageViewModel(VesselViewModel model, byte[] imageBytes,
			VesselAdditionalInfoSubModel vesselAdditionalInfoSubModel, Window ownerWindow, bool isImagePreview = false)
		{
			Initialize(model, vesselAdditionalInfoSubModel, ownerWindow, isImagePreview);
			SetImage(imageBytes);
		}

/// <summary>
/// The view model for the image preview dialog 
/// </summary>
/// <param name="model">Owner vessel model</param>
/// <param name="imageBytes">Image data of the vessel</param>
/// <param name="ownerWindow">The window that contains dialog</param>
/// <param name="panelTitle">Optional parameter to change default dialog's title</param>
		public VesselImageViewModel(VesselViewModel model, byte[] imageBytes, Window ownerWindow, string panelTitle)
		{
			// No sub-model is given and preview mode is forced on. If panelTitle is null or empty,
			// the default title is used.
			Initialize(model, null, ownerWindow, true, panelTitle);
			SetImage(imageBytes);
		}

		public ImageSource VesselImage
		{
			get { return _vesselImage; }
			private set
			{
				// Only a different instance raises a notification.
				if (ReferenceEquals(_vesselImage, value))
					return;
				_vesselImage = value;
				RaisePropertyChanged();
			}
		}

		private string _disclaimerText  =
			"   The subscriber is responsible and liable for provision and accuracy of the content uploaded in NavTracker/NavTV. All image files uploaded to NavTracker/NavTV gives TELROVEL a non-exclusive, transferable, sub-licensable, royalty-free, worldwide license. This license ends when you delete your photo or your account unless your content has been with others who have not deleted it.";
		public event PropertyChangedEventHandler PropertyChanged;

		public ICommand CloseCommand { get; private set; }
		public ICommand SaveCommand { get; private set; }

		public Window OwnerWindow { get; private set; }
		public string PanelTitle { get; private set; }
		public string DisclaimerText
		{
			get { return _disclaimerText; } 
		}

		/// <summary>
		/// Shows that the panel must display preview of currently selected vessel image
		/// </summary>
		public bool IsImagePreview { get; private set; }

		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				if (_isBusy != value)
				{
					_isBusy = value;
					RaisePropertyChanged();
				}
			}
		}

		private void Close(object parameter)
		{
			// Setting DialogResult closes a window opened with ShowDialog.
			OwnerWindow.DialogResult = false;
		}

		private void SetImage(byte[] imageBytes)
		{
			_imageData = imageBytes;
			// A null result from LoadImage is treated as an unrecognised format, which leads to
			// the error and the close below.
			VesselImage = BitmapHelper.LoadImage(imageBytes);

			if (VesselImage == null)
			{
				MessageBoxEx.ShowDialog("Unknown image format", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
				Close(null);
			}
		}

		private void Initialize(VesselViewModel model, VesselAdditionalInfoSubModel vesselAdditionalInfoSubModel, Window ownerWindow, bool isOnlyImageVisible, string panelTitle = null)
		{
			_vesselViewModel = model;
			_vesselAdditionalInfoSubModel = vesselAdditionalInfoSubModel;
			OwnerWindow = ownerWindow;
			// Building the default title reads the vessel name, so model.VesselModel.Vessel must
			// be reachable. For example, a vessel named "Aurora" gives "Image of Aurora".
			PanelTitle = string.IsNullOrEmpty(panelTitle) ? ("Image of " + _vesselViewModel.VesselModel.Vessel.Name) : panelTitle;
			CloseCommand = new DelegateCommand(Close);
			SaveCommand = new DelegateCommand(Save);
			IsImagePreview = isOnlyImageVisible;
		}

		private void Save(object parameter)
		{
			// Set on the calling thread. It is cleared either in the dispatcher callback or in the
			// catch block below.
			IsBusy = true;

			new Task(() =>
			{
                try
                {
                    // Runs off the UI thread. A missing vessel Id is sent as 0 through
                    // GetValueOrDefault.
                    var res = _vesselAdditionalInfoSubModel.SetVesselImage(_vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault(),
                        _imageData);
                    // The result is handled on the UI dispatcher. A failure shows an error and
                    // leaves the dialog open. A success confirms, then sets DialogResult true,
                    // which closes the dialog.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        IsBusy = false;
                        if (!res)
                        {
                            MessageBoxEx.ShowDialog("Failed to save Image of Vessel", "Error",
                                MessageBoxEx.MessageBoxExButton.Ok,
                                MessageBoxEx.IconType.Error);
                            return;
                        }
                        MessageBoxEx.ShowDialog("Image of Vessel has been saved successfully", "Succeeded",
                            MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None);

                        OwnerWindow.DialogResult = true;
                    }));
                }
                catch (Exception)
                {
                    // Exceptions from the save call land here. The busy flag is cleared and a
                    // generic error is shown.
                    IsBusy = false;
                    MessageBoxEx.ShowDialog("Unknown error has happened", "Error", MessageBoxEx.MessageBoxExButton.Ok,
                        MessageBoxEx.IconType.Error);
                }
            }).Start();
		}

		private void GetImageFromFile(FileInfo fileInfo)
		{
			new Task(() =>
			{
                try
                {
                    byte[] fileContent = null;
                    bool fileIsValid = true;

                    // The whole file is read into a buffer sized to the stream length.
                    using (FileStream fs = fileInfo.OpenRead())
                    {
                        BinaryReader br = new BinaryReader(fs);

                        fileContent = new byte[fs.Length];
                        int count = br.Read(fileContent, 0, (int)fs.Length);
                        // A short read or an empty file counts as invalid. For example, a 0-byte
                        // file gives count 0, so fileIsValid becomes false.
                        if (count != fs.Length || count < 1)
                        {
                            fileIsValid = false;
                        }
                    }

                    // Moved to the dispatcher because SetImage raises property changes and may
                    // show a dialog.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (!fileIsValid)
                        {
                            IsBusy = false;
                            MessageBoxEx.ShowDialog("Invalid file", "Error", MessageBoxEx.MessageBoxExButton.Ok,
                                MessageBoxEx.IconType.Error);
                            return;
                        }

                        SetImage(fileContent);
                        // Cleared after SetImage, so the busy state covers decoding as well.
                        IsBusy = false;
                    }));
                }
                catch
                {
                    // Covers failures to open or read the file. No image is set.
                    IsBusy = false;
                    MessageBoxEx.ShowDialog("Cannot read file", "Error", MessageBoxEx.MessageBoxExButton.Ok,
                        MessageBoxEx.IconType.Error);
                }
            }
            ).Start();
		}

		/// <summary>
		/// CallerMemberName fills in the calling property's name, so setters can call this without
		/// arguments.
		/// </summary>
		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
