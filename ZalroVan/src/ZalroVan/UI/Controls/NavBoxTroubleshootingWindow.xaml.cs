using System.Windows;
using ZalroVan.BL.ServiceMode;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Service mode: runs the NavBox troubleshooting checks and lists what each found, coloured by
    /// its type.
    /// </summary>
    public partial class NavBoxTroubleshootingWindow : Window
    {
        public NavBoxTroubleshootingWindow()
        {
            InitializeComponent();
            DataContext = new NavBoxTroubleshootingModel();
        }
    }
}
