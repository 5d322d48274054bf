namespace ZalroVan.UI.Controls
{
    using System.Windows;

    /// <summary>
    /// Shows a news item of the notifications in full.
    /// </summary>
    public partial class NewsItemFullInfoDialog : Window
    {
        public NewsItemFullInfoDialog()
        {
            Owner = Application.Current.MainWindow;
            InitializeComponent();
        }
    }
}
