/*
 * Creates a WPF user control whose content comes wholly from its XAML markup, with no extra logic.
 */
namespace ZalroVan.UI.Panels {
    
    
    /// <summary>
    /// VesselInfoPanel
    /// </summary>
    public partial class VesselInfoPanel : System.Windows.Controls.UserControl {
        
        public VesselInfoPanel() {
            InitializeComponent();
        }
    }
}
