using System.Linq;
using System.Windows.Controls;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// The ordering tab of the vessel panel.
    /// </summary>
    public partial class VesselOrderingPanel
    {
        public VesselOrderingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The routes chosen in the list are the ones to order by (a list's selected items can't
        /// be bound).
        /// </summary>
        private void OnRoutesSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var routes = (DataContext as VesselOrderingSubViewModel)?.RoutesViewModel;
            if (routes != null)
                routes.SelectedRoutesForLicensing = RoutesList.SelectedItems.Cast<object>().ToList();
        }

        /// <summary>
        /// The rows chosen in a product table of the cart are its group's selection, which
        /// Include and Exclude act on.
        /// </summary>
        private void OnCartProductsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cart = (DataContext as VesselOrderingSubViewModel)?.Cart;
            if (cart == null || !(e.OriginalSource is DataGrid grid) || !(grid.DataContext is TypeForOrderingView type))
                return;
            var group = cart.Groups.FirstOrDefault(g => g.Types != null && g.Types.Contains(type));
            if (group != null)
                group.SelectedProductsForOrdering = grid.SelectedItems.OfType<ProductForOrderViewModel>().ToList();
        }

        /// <summary>
        /// The rows chosen in a product table of the offered products are the ones to add.
        /// </summary>
        private void OnOfferedProductsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selection = (DataContext as VesselOrderingSubViewModel)?.ProductSelection;
            if (selection != null && e.OriginalSource is DataGrid grid)
                selection.SelectedProducts = grid.SelectedItems.Cast<object>().ToList();
        }
    }
}
