/*
 * Code-behind for a settings window that the main window owns and that the user drags by its
 * header.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace ZalroVan.UI.Panels
{
    public partial class ChooseVesselSettingsPanel
    {
        #region Constructors

        public ChooseVesselSettingsPanel()
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;
        }

        #endregion

        /// <summary>
        /// DragMove requires the left button to be pressed, which this event guarantees.
        /// </summary>
        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
