using System.Windows;
using ZalroVan.UI;

namespace ZalroVan
{
    /// <summary>
    /// The program's start: the main window comes first, so that it is the owner of every dialog,
    /// and then shows the start page, which chooses the mode.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var mainWindow = new MainWindow();
            MainWindow = mainWindow;
            mainWindow.Show();
            mainWindow.Navigate(new StartPage());
        }
    }
}
