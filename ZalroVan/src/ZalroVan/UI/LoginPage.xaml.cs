/*
 * Signs the user in online: the page starts filled from the stored user info, a click saves the
 * choices back and starts an asynchronous login, and the completion handler, run on the UI thread,
 * either sets up the configuration and opens the map page or shows an error.
 */
using System;
using System.Windows;
using ZalroVan.AccountManagement;
using ZalroVan.Configurations;

namespace ZalroVan.UI
{
    /// <summary>
    /// Online login. On success it does what the offline start does, in the online mode the user
    /// chose, and goes on to the map page.
    /// </summary>
    public partial class LoginPage
    {
        public LoginPage()
        {
            InitializeComponent();

            StoredUserInfo userInfo = CommonSettingsStorage.Instance.UserInfo;
            UserNameTextBox.Text = userInfo.UserName;
            SaveLoginInfoCheckBox.IsChecked = userInfo.IsSaveLoginInfo;
            LowBandwidthCheckBox.IsChecked = userInfo.IsLowBandwidth;
            // The password box is filled only when the user chose to save the login info;
            // otherwise it stays empty.
            if (userInfo.IsSaveLoginInfo)
            {
                PasswordBox.Password = userInfo.Password;
            }
        }

        private void OnLoginClick(object sender, RoutedEventArgs e)
        {
            ErrorText.Text = string.Empty;
            // The whole page stays disabled until OnLoginCompleted turns it back on, so a second
            // click cannot start another login meanwhile.
            IsEnabled = false;

            bool isLowBandwidth = LowBandwidthCheckBox.IsChecked == true;
            CurrentConfiguration.Instance.Mode = isLowBandwidth ? ApplicationWorkingMode.LowBandwidth : ApplicationWorkingMode.Online;

            StoredUserInfo userInfo = CommonSettingsStorage.Instance.UserInfo;
            userInfo.UserName = UserNameTextBox.Text;
            userInfo.IsSaveLoginInfo = SaveLoginInfoCheckBox.IsChecked == true;
            // Unless saving was chosen, the stored password is set to null, so unticking the box
            // also drops a password saved before.
            userInfo.Password = userInfo.IsSaveLoginInfo ? PasswordBox.Password : null;
            userInfo.IsLowBandwidth = isLowBandwidth;
            CommonSettingsStorage.Instance.UserInfo = userInfo;

            // The handler is attached before Login is called, so a completion raised during the
            // call is not missed.
            AuthenticationManager.Instance.LoginCompleted += OnLoginCompleted;
            AuthenticationManager.Instance.Login(UserNameTextBox.Text, PasswordBox.Password);
        }

        // Raised off the UI thread for a credentialed login.
        private void OnLoginCompleted(object sender, AuthenticationManager.LoginCompletedInfo info)
        {
            // Detaching first means the handler runs once per click, and a later login does not
            // call it again.
            AuthenticationManager.Instance.LoginCompleted -= OnLoginCompleted;
            Dispatcher.BeginInvoke((Action)(() =>
            {
                IsEnabled = true;
                switch (info.LoginStatus)
                {
                    case AuthenticationManager.LoginStatus.Succeeded:
                        // Both configurations are initialized before the map page is created, in
                        // this order, since the map page's constructor uses the state they set up.
                        CurrentConfiguration.Instance.Initialize();
                        UserConfigurationManager.Instance.Initialize();
                        NavigationService?.Navigate(new MapPage());
                        break;
                    case AuthenticationManager.LoginStatus.InvalidCredentials:
                        ErrorText.Text = "Invalid user name or password";
                        break;
                    default:
                        ErrorText.Text = string.IsNullOrEmpty(info.Error) ? "Unable to log in" : info.Error;
                        break;
                }
            }));
        }

        private void OnForgotPasswordClick(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(UserNameTextBox.Text))
            {
                ErrorText.Text = "Enter your user name";
                return;
            }

            // A null result counts as a failure, just as false does.
            bool? result = AuthenticationManager.Instance.ForgotPassword(UserNameTextBox.Text);
            ErrorText.Text = result == true
                ? "A new password has been sent to you"
                : "Unable to reset the password";
        }
    }
}
