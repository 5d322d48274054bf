using System.Windows;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Models;

namespace ZalroVan.UI
{
    /// <summary>
    /// Tells why the offline transport could not start. A NavBox failure closes the program;
    /// otherwise the user goes on online. Service mode's troubleshooting starts from here.
    /// </summary>
    public partial class OfflineTransportInitializationErrorPage
    {
        private readonly bool _isCloseAppNeeded;

        public OfflineTransportInitializationErrorPage(string message, bool isCloseAppNeeded)
        {
            InitializeComponent();

            _isCloseAppNeeded = isCloseAppNeeded;
            MessageText.Text = message;
            ActionButton.Content = isCloseAppNeeded ? "Close" : "Go online";
        }

        private void OnActionButtonClick(object sender, RoutedEventArgs e)
        {
            if (_isCloseAppNeeded)
            {
                Application.Current.Shutdown();
                return;
            }

            new StartViewModel { NavigationService = NavigationService }.GoToOnlineModeCommand.Execute(null);
        }

        private void OnTroubleshootButtonClick(object sender, RoutedEventArgs e)
        {
            new NavBoxTroubleshootingWindow { Owner = Application.Current.MainWindow }.ShowDialog();
        }
    }
}
