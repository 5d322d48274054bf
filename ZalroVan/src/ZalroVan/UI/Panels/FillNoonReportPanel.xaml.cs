/*
 * Code-behind for a dialog window that the main window owns and that the user moves by dragging
 * its header.
 */
using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// Interaction logic for FillNoonReportPanel.xaml
    /// </summary>
    public partial class FillNoonReportPanel
    {
        #region Constructors
        public FillNoonReportPanel()
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;
        }
        #endregion

        /// <summary>
        /// DragMove needs the left button held down, so it runs from this handler.
        /// </summary>
        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
