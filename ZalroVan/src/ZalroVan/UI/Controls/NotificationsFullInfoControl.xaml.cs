namespace ZalroVan.UI.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// The notifications panel of the map page.
    /// </summary>
    public partial class NotificationsFullInfoControl : UserControl
    {
        public NotificationsFullInfoControl()
        {
            InitializeComponent();
        }
    }
}
