using System.Windows;
using ZalroVan.Auxiliary;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// The corrections of one paper chart or publication (DataContext: its
    /// SinglePaperProductCorrectionsViewModel): the list with its filters, the pages of the selected
    /// correction, printing and marking them applied.
    /// </summary>
    public partial class SinglePaperProductCorrectionsDialog : Window
    {
        public SinglePaperProductCorrectionsDialog(Window owner = null)
        {
            InitializeComponent();
            DialogInitializatorHelper.InitializeWindow(this, owner, 0.82, false);
        }

        private void OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
