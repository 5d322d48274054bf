namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// The chart operational area tab of the vessel panel.
    /// </summary>
    public partial class VesselOpAreaPanel
    {
        public VesselOpAreaPanel()
        {
            InitializeComponent();
        }
    }
}
