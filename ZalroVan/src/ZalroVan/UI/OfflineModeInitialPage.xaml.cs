namespace ZalroVan.UI
{
    /// <summary>
    /// Shown while the NavStick is missing: the start goes on offline once the stick is in and its
    /// NavBox is connected, or the user chooses online.
    /// </summary>
    public partial class OfflineModeInitialPage
    {
        public OfflineModeInitialPage()
        {
            InitializeComponent();
        }
    }
}
