namespace ZalroVan.UI
{
    /// <summary>
    /// The map page. It is built after login (or the offline start) and after
    /// CurrentConfiguration.Initialize(), because every controller takes the state objects that
    /// Initialize makes; it creates the controllers, layers and panels in the order they stack.
    /// </summary>
    public partial class MapPage
    {
        public MapPage()
        {
            InitializeComponent();
        }
    }
}
