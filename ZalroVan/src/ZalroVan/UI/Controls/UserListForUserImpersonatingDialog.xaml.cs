/*
 * Shows a modal window, owned by the main window, that finishes impersonating a user when Continue
 * or Enter is pressed. It takes its data context as a UserImpersonatingModel and runs two steps on
 * a background task: setting up online transport, then loading user details. It then returns to
 * the UI thread to close with a true result or show an error. IsLoadingUserDetails blocks repeated
 * starts and raises change notification for bindings. Cancel closes with false, dragging the
 * header moves the window, and F3 runs the find-next command.
 */
namespace ZalroVan.UI.Controls
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;

    using ZalroVan.BL;

    /// <summary>Interaction logic for UserListForUserImpersonatingDialog.xaml</summary>
    public partial class UserListForUserImpersonatingDialog : Window, System.ComponentModel.INotifyPropertyChanged
    {
        #region private variables
        /// <summary>
        /// Changed only on the UI thread: by the click handler, and by the dispatcher callback once
        /// the background work ends.
        /// </summary>
        private bool _isLoadingUserDetails;
        #endregion

        #region public events
        /// <summary>Occurs when [property changed].</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region public ctor
        public UserListForUserImpersonatingDialog()
        {
            this.Owner = Application.Current.MainWindow;
            InitializeComponent();
        }
        #endregion

        #region public properties
        public bool IsLoadingUserDetails
        {
            get { return _isLoadingUserDetails; }
            set
            {
                // Returning on an unchanged value keeps PropertyChanged from firing when nothing
                // changed.
                if (_isLoadingUserDetails == value) return;

                _isLoadingUserDetails = value;
                RaisePropertyChanged("IsLoadingUserDetails");
            }
        }
        #endregion

        #region protected methods
        /// <summary> Raises the property changed. </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the handler to a local means a subscriber removed between the null check and
            // the call can't cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region private methods
        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void ContinueButtonClick(object sender, RoutedEventArgs e)
        {
            // A load already running owns the result; further requests wait for it.
            if (this.IsLoadingUserDetails) return;
            var obj = this.DataContext as UserImpersonatingModel;
            // Without the expected model there is nothing to load, so the dialog simply closes
            // with a true result.
            if (obj == null)
            {
                this.DialogResult = true;
                return;
            }
            this.IsLoadingUserDetails = true;
            System.Threading.Tasks.Task.Run(() =>
            {
                //first we want to init online transport
                var success = obj.InitializeOnlineTransportForImpersonation();
                // User details load only after transport setup succeeds, and a failure at either
                // step leads to the error path.
                if (success)
                    success = obj.LoadUserDetails();
                this.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    // The flag is cleared before either outcome, so after a failure the user can
                    // press Continue again to retry.
                    this.IsLoadingUserDetails = false;
                    if (!success)
                    {
                        MessageBoxEx.ShowDialog("Failed to finish impersonation", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);
                        return;
                    }
                    this.DialogResult = true;
                }));
            });
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void OnSearchBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Enter acts as Continue; the nulls are harmless because the handler ignores sender
            // and args.
            if (Key.Return == e.Key) ContinueButtonClick(null, null);
            else if (Key.F3 == e.Key)
            {
                var command = FindNextButton.Command;
                // Without a bound command, F3 does nothing.
                if (command != null) command.Execute(null);
            }
        }
        #endregion
    }
}
