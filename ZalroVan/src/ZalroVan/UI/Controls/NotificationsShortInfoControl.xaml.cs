namespace ZalroVan.UI.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// The notifications button of the map page.
    /// </summary>
    public partial class NotificationsShortInfoControl : UserControl
    {
        public NotificationsShortInfoControl()
        {
            InitializeComponent();
        }
    }
}
