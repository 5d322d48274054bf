using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// The fleet filter dialog; its DataContext is a FleetFilterViewModel.
    /// </summary>
    public partial class FleetFilter : Window
    {
        public FleetFilter()
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;
        }

        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With WindowStyle None there is no system title bar, so dragging this header moves
            // the window.
            DragMove();
        }
    }
}
