using System.Threading.Tasks;
using System.Windows;
using ZalroVan.UI.Models;

namespace ZalroVan.UI
{
    /// <summary>
    /// The first page: StartViewModel chooses the mode off the UI thread and navigates from here.
    /// </summary>
    public partial class StartPage
    {
        public StartPage()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;

            var startViewModel = new StartViewModel { NavigationService = NavigationService };
            Task.Run(() => startViewModel.Initialize(() => StatusText.Visibility = Visibility.Collapsed));
        }
    }
}
