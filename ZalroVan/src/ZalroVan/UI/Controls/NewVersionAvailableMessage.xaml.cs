namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Told before the program restarts into a new version.
    /// </summary>
    public partial class NewVersionAvailableMessage
    {
        public NewVersionAvailableMessage()
        {
            InitializeComponent();
        }
    }
}
