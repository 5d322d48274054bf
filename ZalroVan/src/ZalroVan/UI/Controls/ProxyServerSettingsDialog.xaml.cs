/*
 * Asks for the user name and password of a proxy in a movable dialog owned by the main window. OK
 * takes the password from the password box and either closes at once, when no check delegate is
 * given, or runs the delegate on a thread-pool task while IsBusy is true. Success closes the
 * dialog through the dispatcher; failure shows an error and clears IsBusy so the user can try
 * again. The caller reads UserName and Password after the dialog closes.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Interaction logic for ProxyServerSettingsDialog.xaml
    /// </summary>
    public partial class ProxyServerSettingsDialog : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// May be null; in that case OK accepts the entered values without any check.
        /// </summary>
        private readonly TryConnectDelegate _tryConnectAction;
        private string _userName;
        private string _password;
        private bool _isBusy;

        /// <summary>
        /// Returns true when the given credentials connect through the proxy; it runs off the UI
        /// thread.
        /// </summary>
        public delegate bool TryConnectDelegate(string userName, string password);

        public ProxyServerSettingsDialog(string proxy, TryConnectDelegate tryConnectAction)
        {
            // Set before InitializeComponent; the dialog is owned by the application's main
            // window.
            Owner = Application.Current.MainWindow;

            // Proxy never raises PropertyChanged, so it is set before the UI is built.
            Proxy = proxy;
            _tryConnectAction = tryConnectAction;

            InitializeComponent();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #region Public Properties

        public string Proxy { get; private set; }

        public string UserName
        {
            get { return _userName; }
            set
            {
                if (string.CompareOrdinal(_userName, value) == 0)
                    return;

                _userName = value;
                RaisePropertyChanged();
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if (string.CompareOrdinal(_password, value) == 0)
                    return;

                _password = value;
                RaisePropertyChanged();
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy == value)
                    return;

                _isBusy = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        #region Event handling

        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user move the borderless dialog by pressing on its header.
            DragMove();
        }

        private void OnOkButtonClick(object sender, RoutedEventArgs e)
        {
            // The password box's text is copied by hand because PasswordBox.Password is not a
            // dependency property and cannot be bound.
            Password = PasswordBox.Password;

            if (_tryConnectAction == null)
            {
                DialogResult = true;
            }
            else
            {
                // Raised before the task starts and lowered only on failure; on success the dialog
                // closes while it is still true.
                IsBusy = true;
                Task.Run(() =>
                {
                    if (_tryConnectAction(UserName, Password))
                    {
                        // DialogResult is window state, so it is set on the UI thread through the
                        // dispatcher.
                        Dispatcher.BeginInvoke(new System.Action(() => { DialogResult = true; }));
                    }
                    else
                    {
                        // Shows the error from the task's thread and then re-enables input by
                        // clearing IsBusy.
                        MessageBoxEx.ShowDialog("Invalid credentials", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);
                        IsBusy = false;
                    }
                });
            }
        }

        private void OnCancelButtonClick(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a false result, so ShowDialog returns false.
            DialogResult = false;
        }

        #endregion
    }
}
