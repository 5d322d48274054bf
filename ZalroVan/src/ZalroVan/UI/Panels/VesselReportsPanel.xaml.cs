namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// The Reports tab of the vessel panel.
    /// </summary>
    public partial class VesselReportsPanel
    {
        public VesselReportsPanel()
        {
            InitializeComponent();
        }
    }
}
