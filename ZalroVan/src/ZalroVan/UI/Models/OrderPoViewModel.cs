/*
 * Backs a panel that edits an order's PO value and saves it to the backend. The constructor seeds
 * EditedPo from the order, and each edit recomputes IsSavingAvailable against the order's original
 * PO. SavePo sets IsBusy, then sends the PO on a background task. Back on the dispatcher it clears
 * IsBusy and reports the outcome in a dialog. On success, once the dialog is dismissed, the
 * completion command gets true and the post-saving action gets the new PO. Cancel sends false to
 * the completion command and saves nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    internal class OrderPoViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Must be non-null, since the constructor and the EditedPo setter read its Po at once.
        /// </summary>
        private readonly OrderInformationFullViewModel _orderDetails;
        /// <summary>
        /// Receives true after a successful save, or false on cancel.
        /// </summary>
        private readonly ICommand _completeCommand;
        /// <summary>
        /// Receives the saved PO text after a successful save.
        /// </summary>
        private readonly Action<string> _postSavingAction;

        private bool _isBusy;
        private bool _isSavingAvailable;
        private string _editedPo;

        public OrderPoViewModel(OrderInformationFullViewModel orderDetails, ICommand completeCommand, Action<string> postSavingAction)
        {
            _orderDetails = orderDetails;
            _completeCommand = completeCommand;
            _postSavingAction = postSavingAction;

            // Going through the setter also computes IsSavingAvailable for the starting value.
            EditedPo = _orderDetails.Po;

            CancelCommand = new DelegateCommand(Cancel);
            SavePoCommand = new DelegateCommand(SavePo);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string PanelTitle => "PO information";

        public ICommand CancelCommand { get; }
        public ICommand SavePoCommand { get; }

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

        public bool IsSavingAvailable
        {
            get { return _isSavingAvailable; }
            private set
            {
                if (_isSavingAvailable != value)
                {
                    _isSavingAvailable = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string EditedPo
        {
            get { return _editedPo; }
            set
            {
                if (string.CompareOrdinal(_editedPo, value) != 0)
                {
                    _editedPo = value;

                    // A null original PO is compared as an empty string.
                    string sourcePo = !string.IsNullOrEmpty(_orderDetails.Po) ? _orderDetails.Po : string.Empty;
                    // With original "A1", typing "A2" sets true, and typing "A1" again sets false.
                    // This raises its own notification before EditedPo's.
                    IsSavingAvailable = string.CompareOrdinal(_editedPo, sourcePo) != 0;

                    RaisePropertyChanged();
                }
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Cancel(object parameter)
        {
            // A null completion command makes cancelling do nothing.
            _completeCommand?.Execute(false);
        }

        private void SavePo(object parameter)
        {
            // Set on the calling thread before the task starts, so bindings can show progress at
            // once.
            IsBusy = true;

            new Task(() =>
            {
                try
                {
                    // A missing vessel or order id is sent as 0. EditedPo is read on the
                    // background thread when the task runs.
                    bool res = UserConfigurationManager.Instance.SetVesselOrderPo(_orderDetails.VesselId.GetValueOrDefault(), _orderDetails.OrderId.GetValueOrDefault(), EditedPo);

                    // The result is handled on the dispatcher, because IsBusy and the dialogs
                    // belong to the UI.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            IsBusy = false;

                            if (res)
                            {
                                MessageBoxEx.ShowDialog("Po has been updated successfully", "Succeeded", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None,
                                    (button) =>
                                    {
                                        // Runs only after the user closes the success dialog:
                                        // first the completion signal, then the saved PO is handed
                                        // on.
                                        _completeCommand?.Execute(true);
                                        _postSavingAction.Invoke(EditedPo);
                                    });
                            }
                            else
                            {
                                // On a false result the panel stays open and neither the
                                // completion command nor the post-saving action runs.
                                MessageBoxEx.ShowDialog("Failed to update PO", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                            }
                        }));
                }
                catch (Exception)
                {
                    // On an exception IsBusy is cleared and a generic error is shown. The panel
                    // stays open for another try.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            IsBusy = false;

                            MessageBoxEx.ShowDialog("Unknown error has happened", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        }));
                }

            }).Start();
        }
    }
}
