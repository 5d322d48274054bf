/*
 * Checks that CustomersTree.ConstructTree nests customers by parentId and hands a parent's
 * permissions down to its sub-customers and their vessels, whatever order the permissions arrive
 * in. The tree changes the permission objects passed to it, so the assertions read the grants back
 * from those same objects.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZalroVan.BL;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.Tests.Users
{
    public class CustomersTreeTests
    {
        /// <summary>
        /// Northwind Shipping (2) heads the chain 2 → 3 → 5, and Baltic Coasters (4), with no
        /// parent, is a branch of its own.
        /// </summary>
        private static readonly List<CustomerViewModel> Customers = new List<CustomerViewModel>
        {
            new CustomerViewModel(2, "Northwind Shipping"),
            new CustomerViewModel(3, "Northwind Tankers", parentId: 2),
            new CustomerViewModel(5, "Northwind Tankers Asia", parentId: 3),
            new CustomerViewModel(4, "Baltic Coasters"),
        };

        /// <summary>
        /// Each permission gets one vessel, id customerId * 100 (3 gives 300), with no permissions
        /// of its own, so any vessel grant seen later came from the tree.
        /// </summary>
        private static CustomerPermissionViewModel Permission(int customerId, params string[] permissions) =>
            new CustomerPermissionViewModel(permissions.ToList(), customerId, null, false,
                new List<VesselPermissionViewModel> { new VesselPermissionViewModel(customerId * 100, null, new List<string>()) });

        [Theory]
        [InlineData(new[] { 2, 3, 5, 4 })]
        [InlineData(new[] { 5, 3, 4, 2 })]
        public void ParentGrantsReachSubCustomersAndVesselsWhateverTheOrder(int[] order)
        {
            // Built anew for each case because the tree writes into these objects, and shared ones
            // would carry one case's grants into the next.
            var permissions = new Dictionary<int, CustomerPermissionViewModel>
            {
                [2] = Permission(2, "CanAccess", "CanViewFinanceInfo"),
                [3] = Permission(3, "CanEditOpArea"),
                [5] = Permission(5),
                [4] = Permission(4),
            };

            // The second order lists 5 before 3 and 3 before 2, so children come ahead of their
            // parents.
            var tree = CustomersTree.ConstructTree(Customers, order.Select(id => permissions[id]).ToArray());

            var roots = tree.RootNode.Children.ToDictionary(n => n.CustomerPermission.CustomerId.Value);
            Assert.Equal(new[] { 2, 4 }, roots.Keys.OrderBy(k => k));
            var tankers = Assert.Single(roots[2].Children);
            var asia = Assert.Single(tankers.Children);
            Assert.Equal(5, asia.CustomerPermission.CustomerId);

            // CanAccess and CanViewFinanceInfo set on 2 reach 3 one level down and 5 two levels
            // down, along with their vessels 300 and 500.
            foreach (var granted in new[] { permissions[3], permissions[5] })
            {
                Assert.True(granted.CanAccess && granted.CanViewFinanceInfo);
                Assert.True(granted.VesselPermissions[0].CanAccess && granted.VesselPermissions[0].CanViewFinanceInfo);
            }

            // A sub-customer keeps its own grant and passes it on; nothing reaches another branch.
            Assert.True(permissions[3].CanEditOpArea && permissions[5].CanEditOpArea && permissions[5].VesselPermissions[0].CanEditOpArea);
            Assert.False(permissions[2].CanEditOpArea);
            Assert.False(permissions[4].CanAccess || permissions[4].VesselPermissions[0].CanAccess);
        }
    }
}
