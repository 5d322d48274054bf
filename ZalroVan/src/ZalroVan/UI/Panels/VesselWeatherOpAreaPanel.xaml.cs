namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// The weather tab of the vessel panel: the vessel's weather package subscription.
    /// </summary>
    public partial class VesselWeatherOpAreaPanel
    {
        public VesselWeatherOpAreaPanel()
        {
            InitializeComponent();
        }
    }
}
