namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// The ENC products (portfolio) tab of the vessel panel.
    /// </summary>
    public partial class VesselProductsPanel
    {
        public VesselProductsPanel()
        {
            InitializeComponent();
        }
    }
}
