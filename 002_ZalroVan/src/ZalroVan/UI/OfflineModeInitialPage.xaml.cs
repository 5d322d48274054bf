namespace ZalroVan.UI
{
    /// <summary>
    /// Shown while the NavStick is missing: the user chooses offline (once it is in) or online.
    /// </summary>
    public partial class OfflineModeInitialPage
    {
        public OfflineModeInitialPage()
        {
            InitializeComponent();
        }
    }
}
