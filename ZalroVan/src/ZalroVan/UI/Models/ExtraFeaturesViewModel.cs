/*
 * Drives the extra features panel: commands open and close the panel and start one of two extra
 * functions, and property change notifications report the resulting state to bound views. Opening
 * the panel hides the fleet tree in the shared settings, and closing it restores the visibility
 * saved on opening. Starting a function builds its view model, subscribes to its
 * InitializationCompleted event, and shows the text returned by StartInitialization while
 * IsExtraFunctionActivating is true. When the event fires, the function becomes
 * ActiveExtraFunction on success, or an error dialog is shown on failure. Each function receives a
 * command that clears ActiveExtraFunction.
 */
using System;
using System.Windows.Input;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using ZalroVan.UI.Helpers;
using ZalroVan.UI.Controls;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Models
{
    // View model for the extra features panel
    internal class ExtraFeaturesViewModel : INotifyPropertyChanged
    {
        private bool _isActive;
        /// <summary>
        /// Fleet tree visibility captured when the panel opens and written back when it closes.
        /// </summary>
        private bool _isShowFleet;
        private bool _isExtraFunctionActivating;
        private string _activationText;
        private IExtraFunctionViewModel _activeExtraFunction;

        public event PropertyChangedEventHandler PropertyChanged;

        public ExtraFeaturesViewModel()
        {
            ActivateExtraPanelCommand = new DelegateCommand((o)=>
            {
                IsActive = true;
            });
            DeactivateExtraPanelCommand = new DelegateCommand((o) =>
            {
                IsActive = false;
            });
            ActivateVesselTrackInspectionCommand = new DelegateCommand(ActivateVesselTrackInspection);
            ActivateQuotationToolCommand = new DelegateCommand(ActivateQuotationTool);
        }

        /// <summary>
        /// Handed unchanged to each extra function view model created here and read at creation
        /// time, so it must be set before an activation command runs.
        /// </summary>
        public ICommand ShowLocationRectCommand { get; set; }

        // If VesselTrackLongGapInspectionViewModel should be available
        public bool IsTrackLongGapsInspectionAvailable
        {
            get
            {
                // The null check makes this false rather than throwing while CurrentUser is null.
                return CurrentConfiguration.Instance.CurrentUser != null && CurrentConfiguration.Instance.CurrentUser.IsAdmin;
            }
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                // The early return keeps a repeated true from overwriting _isShowFleet with the
                // already hidden false, which would lose the state to restore on closing.
                if(value == _isActive) return;

                _isActive = value;       
                RaisePropertyChanged("IsActive");

                if(_isActive)
                {
                    // Hide fleet tree if visible
                    _isShowFleet = CurrentConfiguration.Instance.SettingsToolsState.IsShowFleet;
                    CurrentConfiguration.Instance.SettingsToolsState.IsShowFleet = false;
                }
                else
                {
                    // Set back fleet tree state
                    CurrentConfiguration.Instance.SettingsToolsState.IsShowFleet = _isShowFleet;
                }
            }
        }

        public bool IsExtraFunctionActivating
        {
            get { return _isExtraFunctionActivating; }
            set
            {
                if (value == _isExtraFunctionActivating)
                {
                    return;
                }
                _isExtraFunctionActivating = value;
                RaisePropertyChanged("IsExtraFunctionActivating");
            }
        }

        public string ActivationText
        {
            get { return _activationText; }
            set
            {
                // Case-insensitive ordinal comparison, so a change in letter case alone keeps the
                // old text and raises nothing; two nulls also compare equal.
                if (String.Compare(_activationText, value, StringComparison.OrdinalIgnoreCase) == 0) return;

                _activationText = value;
                RaisePropertyChanged("ActivationText");
            }
        }

        public IExtraFunctionViewModel ActiveExtraFunction
        {
            get { return _activeExtraFunction; }
            set
            {
                // Reference comparison, so assigning the same instance again raises no
                // notification.
                if (_activeExtraFunction == value) return;
                _activeExtraFunction = value;
                RaisePropertyChanged("ActiveExtraFunction");
            }
        }

        public ICommand ActivateExtraPanelCommand { get; private set; }
        public ICommand DeactivateExtraPanelCommand { get; private set; }
        public ICommand ActivateVesselTrackInspectionCommand { get; private set; }

        private void ActivateVesselTrackInspection(object obj)
        {
            // Set before construction so the busy state shows while StartInitialization runs;
            // OnExtraFunctionInitializationCompleted clears it.
            IsExtraFunctionActivating = true;
            // The second argument is a command that sets ActiveExtraFunction to null when
            // executed, giving the function a way to remove itself from the panel.
            IExtraFunctionViewModel extraFunctionToActivate = new VesselTrackLongGapInspectionViewModel(ShowLocationRectCommand, new DelegateCommand((o) =>
            {
                ActiveExtraFunction = null;
            }));
            // Subscribed before StartInitialization so that a completion raised during that call
            // is still handled.
            extraFunctionToActivate.InitializationCompleted += OnExtraFunctionInitializationCompleted;
            ActivationText = extraFunctionToActivate.StartInitialization();
        }

        public ICommand ActivateQuotationToolCommand { get; private set; }

        private void ActivateQuotationTool(object obj)
        {
            IsExtraFunctionActivating = true;
            QuotationToolViewModel quotationTool = new QuotationToolViewModel(ShowLocationRectCommand, new DelegateCommand((o) =>
            {
                ActiveExtraFunction = null;
            }));
            quotationTool.InitializationCompleted += OnExtraFunctionInitializationCompleted;
            ActivationText = quotationTool.StartInitialization();
        }

        /// <summary>
        /// b is the success flag carried by the InitializationCompleted event.
        /// </summary>
        private void OnExtraFunctionInitializationCompleted(object sender, bool b)
        {
            IExtraFunctionViewModel extraFunctionViewModel = sender as IExtraFunctionViewModel;
            // A sender that is not an IExtraFunctionViewModel is ignored, and
            // IsExtraFunctionActivating keeps its value.
            if (extraFunctionViewModel == null)
            {
                return;
            }

            IsExtraFunctionActivating = false;
            // Unsubscribing makes the handler run once per activation and drops the event's
            // reference back to this view model.
            extraFunctionViewModel.InitializationCompleted -= OnExtraFunctionInitializationCompleted;
            if (!b)
            {
                // On failure, ActiveExtraFunction keeps whatever function was shown before.
                MessageBoxEx.ShowDialog("Failed to initialize the function", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                return;
            }

            ActiveExtraFunction = extraFunctionViewModel;
            ActivationText = null;
        }

        protected virtual void RaisePropertyChanged( [CallerMemberName] String propertyName = null )
        {
            // The local copy means that a subscriber removed between the null check and the call
            // cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if( handler != null )
            {
                handler( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }
    }
}
