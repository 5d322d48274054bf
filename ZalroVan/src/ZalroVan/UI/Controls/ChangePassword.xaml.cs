/*
 * Code-behind of the password dialog: OK passes both password boxes to AuthenticationManager and
 * sets a true DialogResult only if it reports success; otherwise the dialog stays open and shows
 * an error.
 */
using System.Windows;
using ZalroVan.AccountManagement;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Changes the logged-in user's password through AuthenticationManager.
    /// </summary>
    public partial class ChangePassword
    {
        public ChangePassword()
        {
            Owner = Application.Current.MainWindow;
            InitializeComponent();
        }

        private void OnOkButtonClick(object sender, RoutedEventArgs e)
        {
            // The new password is passed first and the old one second.
            if (!AuthenticationManager.Instance.ChangePassword(NewPasswordBox.Password, OldPasswordBox.Password))
            {
                ErrorText.Text = "The password was not changed";
                return;
            }

            DialogResult = true;
        }
    }
}
