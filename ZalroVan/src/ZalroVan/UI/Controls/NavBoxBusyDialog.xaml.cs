using System.Windows;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Shown by the NavBox transport while the NavBox is busy; the transport closes it.
    /// </summary>
    public partial class NavBoxBusyDialog : Window
    {
        public NavBoxBusyDialog()
        {
            Owner = Application.Current.MainWindow;
            InitializeComponent();
        }
    }
}
