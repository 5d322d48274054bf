/*
 * Builds a WPF user control from its XAML markup and adds no behavior of its own.
 */
namespace ZalroVan.UI.Panels {
    
    
    /// <summary>
    /// SettingsMenuPanel
    /// </summary>
    public partial class SettingsMenuPanel : System.Windows.Controls.UserControl {
        
        public SettingsMenuPanel() {
            InitializeComponent();
        }
    }
}
