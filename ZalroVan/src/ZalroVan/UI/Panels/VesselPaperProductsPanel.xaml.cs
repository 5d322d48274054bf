namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// The paper charts and publications tab of the vessel panel.
    /// </summary>
    public partial class VesselPaperProductsPanel
    {
        public VesselPaperProductsPanel()
        {
            InitializeComponent();
        }
    }
}
