/*
 * Backs the notification summary control by listening to the notification manager and raising
 * DataUpdated when added notifications carry action types. The command toggles the shared
 * notifications panel flag in the current configuration. The listener also runs that command to
 * open the panel when pop-up items arrive while it is closed.
 */
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controllers;
using ZalroVan.UI.Helpers;
using System;
using System.Linq;
using System.Windows.Input;

namespace ZalroVan.UI.Models.Notifications
{
    class NotificationShortInfoViewModel : INotifyDataUpdated
    {
        #region Construction

        public NotificationShortInfoViewModel(NotificationManager notificationManager)
        {
            ShowNotificationsFullInfoCommand = new DelegateCommand(ShowNotificationsFullInfo);

            NotificationManager = notificationManager;
            NotificationManager.NotificationChanged += (sender, changes) =>
            {
                if (changes?.AddedInfo != null)
                {
                    // Additions with no action types are ignored entirely, so neither the panel
                    // nor DataUpdated reacts to them.
                    if (changes.AddedInfo.Any(x => x.NotificationActionTypesInfo != null && x.NotificationActionTypesInfo.Count > 0))
                    {
                        // The command toggles, so the closed-panel check keeps this from hiding a
                        // panel that is already shown.
                        if (!CurrentConfiguration.Instance.SettingsToolsState.IsShowNotificationsPanel && changes.HasAddedPopUpItems)
                        {
                            ShowNotificationsFullInfoCommand?.Execute(null);
                        }

                        RaiseDataUpdated();
                    }
                }
            };
        }
        #endregion


        public NotificationManager NotificationManager { get; private set; }

        public ICommand ShowNotificationsFullInfoCommand { get; private set; }

        public bool IsSelected { get; set; }

        public bool IsEnabled { get; set; }


        #region Private Methods

        void ShowNotificationsFullInfo(object parameter)
        {
            CurrentConfiguration.Instance.SettingsToolsState.IsShowNotificationsPanel = !CurrentConfiguration.Instance.SettingsToolsState.IsShowNotificationsPanel;
        }

        #endregion


        #region INotifyDataUpdated members

        public event EventHandler DataUpdated;

        protected virtual void RaiseDataUpdated()
        {
            // Sends null rather than EventArgs.Empty, so handlers must not rely on the args.
            DataUpdated?.Invoke(this, null);
        }
        #endregion
    }
}
