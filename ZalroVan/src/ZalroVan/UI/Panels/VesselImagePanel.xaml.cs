/*
 * Code-behind for a draggable window that a shared helper sets up with an optional owner.
 */
using System.Windows.Input;
using ZalroVan.Auxiliary;

namespace ZalroVan.UI.Panels
{
    public partial class VesselImagePanel
    {
        public VesselImagePanel(System.Windows.Window owner = null)
        {
            InitializeComponent();

            // The owner defaults to null and is passed to DialogInitializatorHelper unchanged.
            DialogInitializatorHelper.InitializeWindow(this, owner, 0.5, true);
        }

        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
