namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// The product subscription services tab of the vessel panel.
    /// </summary>
    public partial class VesselSubscriptionsPanel
    {
        public VesselSubscriptionsPanel()
        {
            InitializeComponent();
        }
    }
}
