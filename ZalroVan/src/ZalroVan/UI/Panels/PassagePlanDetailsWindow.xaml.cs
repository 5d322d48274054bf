/*
 * Pages through a passage plan's PDF pages held in PassagePlanDetailsViewModel. The previous and
 * next buttons move the active index by one, and a run shows the one-based page number.
 */
using System.Windows;
using ZalroVan.Auxiliary;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// Shows a passage plan's PDF (PassagePlanDetailsViewModel) a page at a time.
    /// </summary>
    public partial class PassagePlanDetailsWindow
    {
        public PassagePlanDetailsWindow(Window owner = null)
        {
            InitializeComponent();

            DialogInitializatorHelper.InitializeWindow(this, owner, 0.8, false);
            // A step of 0 on a new DataContext pulls the current index back into range and
            // refreshes the page number.
            DataContextChanged += (sender, args) => ShowPage(0);
        }

        private void OnPreviousPageClick(object sender, RoutedEventArgs e)
        {
            ShowPage(-1);
        }

        private void OnNextPageClick(object sender, RoutedEventArgs e)
        {
            ShowPage(1);
        }

        /// <summary>
        /// Moves by step pages, staying within the document.
        /// </summary>
        private void ShowPage(int step)
        {
            if (!(DataContext is PassagePlanDetailsViewModel details) || details.PageCount == 0)
                return;

            var index = details.ActiveCorrectionImageIndex + step;
            // Clamps to 0..PageCount-1: with 5 pages, index 4 plus 1 gives 5, which becomes 4, and
            // index 0 minus 1 gives -1, which becomes 0.
            details.ActiveCorrectionImageIndex = index < 0 ? 0 : index >= details.PageCount ? details.PageCount - 1 : index;
            PageNumberRun.Text = (details.ActiveCorrectionImageIndex + 1).ToString();
        }
    }
}
