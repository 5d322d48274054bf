namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// The routes tab of the vessel panel.
    /// </summary>
    public partial class VesselRoutesPanel
    {
        public VesselRoutesPanel()
        {
            InitializeComponent();
        }
    }
}
