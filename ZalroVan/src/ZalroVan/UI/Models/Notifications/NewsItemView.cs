namespace ZalroVan.UI.Models.Notifications
{
    using System.Windows.Input;

    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived;

    using ZalroVan.UI.Controllers;
    using ZalroVan.UI.Controls;
    using ZalroVan.UI.Helpers;

    /// <summary>
    /// Contains all information about news item.
    /// </summary>
    internal class NewsItemView : ActionInfoView, ITransition
    {
        #region Fields

        /// <summary>
        /// Reference to full info about action.
        /// </summary>
        private readonly ActionFullInfoViewModel _actionFullInfo;

        /// <summary>
        /// Reference to full information about action related to news item if item is wrapped there.
        /// </summary>
        private readonly NewsItemFullInfo _newsItemFullInfo;

        /// <summary>
        /// Reference to notification manager.
        /// </summary>
        private readonly NotificationManager _notificationManager;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initialize a new instance of the <see cref="NewsItemView"/> class.
        /// </summary>
        /// <param name="actionFullInfo">
        /// The action full info.
        /// </param>
        public NewsItemView(ActionFullInfoViewModel actionFullInfo, NotificationManager notificationManager)
                : base(actionFullInfo.Info)
        {
            // actionFullInfo must be non-null, because the base call already reads its Info.
            this._actionFullInfo = actionFullInfo;
            // When Info is not news, this stays null, giving an empty description, an "<unknown>"
            // name and a command that does nothing.
            this._newsItemFullInfo = actionFullInfo.Info as NewsItemFullInfo;
            this._notificationManager = notificationManager;

            // The command opens the full text in a modal dialog.
            this.GoToCommand = new DelegateCommand(this.ShowNewsItemFullInfo);
            this.CompleteCommand = new DelegateCommand(this.Complete);

            this.UpdateValues();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets complete command.
        /// </summary>
        public ICommand CompleteCommand { get; private set; }

        /// <summary>
        /// Gets show command.
        /// </summary>
        public ICommand GoToCommand { get; private set; }

        /// <summary>
        /// Gets Name.
        /// </summary>
        public override string Name { get; protected set; }

        /// <summary>
        /// Gets Description.
        /// </summary>
        public string Description
        {
            get
            {
                // Null and empty descriptions both become an empty string, so bindings never
                // receive null.
                if (this._newsItemFullInfo == null || string.IsNullOrEmpty(this._newsItemFullInfo.ShortDescription))
                {
                    return string.Empty;
                }

                return this._newsItemFullInfo.ShortDescription;
            }
        }

        #endregion

        /// <summary>
        /// Set current values.
        /// </summary>
        private void UpdateValues()
        {
            this.Name = this._newsItemFullInfo != null && !string.IsNullOrEmpty(this._newsItemFullInfo.Title)
                           ? this._newsItemFullInfo.Title
                           : "<unknown>";
        }

        /// <summary>
        /// Show complete info about news item.
        /// </summary>
        /// <param name="parameter">
        /// Parameter is not used.
        /// </param>
        private void ShowNewsItemFullInfo(object parameter)
        {
            if (this._newsItemFullInfo == null)
            {
                return;
            }

            // The dialog blocks until it is closed. Its result command is created for this dialog
            // instance.
            var newsItemDialog = new NewsItemFullInfoDialog();
            var newsItemDialogViewModel = new NewsItemFullInfoViewModel(
                this._newsItemFullInfo,
                Auxiliary.WindowEx.GetSetDialogResultCommand(newsItemDialog));

            newsItemDialog.DataContext = newsItemDialogViewModel;

            newsItemDialog.ShowDialog();
        }

        /// <summary>
        /// Removes the item from the notifications, as an order event does.
        /// </summary>
        /// <param name="parameter">
        /// Parameter is not used.
        /// </param>
        private void Complete(object parameter)
        {
            this._notificationManager.RemoveItem(this._actionFullInfo);
        }
    }
}
