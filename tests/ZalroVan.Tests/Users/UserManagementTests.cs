using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;
using ZalroVan.UI.Models;

namespace ZalroVan.Tests.Users
{
    [Collection(OnlineCollection.Name)]
    public class UserManagementTests
    {
        private const int Northwind = 2, NorthwindTankers = 3, NorthwindCrest = 103, Aurora = 101, Borealis = 102, Baltic = 4, NorthwindOps = 2, BalticOfficeUser = 4;

        /// <summary>
        /// A new user of Northwind gets, in the dialog's customers tree, the finance permission on
        /// Northwind; the tree hands it on to the sub-customer and its vessel, and the user is
        /// saved with what the tree grants (as the dialog's Save sends it), renamed, and deleted.
        /// </summary>
        [Fact]
        public void UserCreatedGrantedDownTheTreeUpdatedAndDeleted()
        {
            var transport = OnlineSession.SignedIn();
            var id = transport.CreateUser(new CreateUserRequest(Northwind, "new.user@northwind.test", "New User"), out var error);
            Assert.True(id.HasValue, error);
            try
            {
                var tree = UserManagementModel.BuildCustomersTree(transport.GetCustomers(), transport.GetUserCustomerPermissions(id.Value));
                tree.Single(c => c.Id == Northwind).IsViewFinanceInfoPermitted = true;

                var user = transport.GetUserDetails(id.Value);
                var granted = Flatten(tree).Where(p => p.Permissions.Count > 0 || p.VesselPermissions.Any(v => v.Permissions.Count > 0)).ToList();
                Assert.True(transport.UpdateUser(id.Value, new UpdateUserRequest(id, user.CustomerId, user.EMail, "Renamed User", granted)));

                Assert.Equal("Renamed User", transport.GetUserDetails(id.Value).FullName);
                var saved = transport.GetUserCustomerPermissions(id.Value);
                var tankers = Assert.Single(saved, p => p.CustomerId == NorthwindTankers);
                Assert.True(tankers.CanViewFinanceInfo && tankers.CanAccess);
                Assert.True(tankers.VesselPermissions.Single(v => v.VesselId == NorthwindCrest).CanViewFinanceInfo);
                Assert.DoesNotContain(saved, p => p.CustomerId == Baltic && p.CanAccess);
            }
            finally
            {
                Assert.True(transport.DeleteUser(id.Value));
            }
            Assert.DoesNotContain(transport.GetUsers(), u => u.Id == id);
        }

        /// <summary>
        /// A new user of Northwind Tankers is granted, in the dialog's tree, Northwind with its
        /// vessels but the Borealis, and the Users column on his own customer; saved as the
        /// dialog's Save sends it each time. The vessel grant on the Aurora counts: he sees it,
        /// and Northwind stays among his permissions; the Users column is his own and makes him a
        /// user manager.
        /// </summary>
        [Fact]
        public void VesselGrantsAndTheUsersRightAreTheUsersOwn()
        {
            var transport = OnlineSession.SignedIn();
            var id = transport.CreateUser(new CreateUserRequest(NorthwindTankers, "vessel.grant@northwind.test", "Vessel Grant"), out var error);
            Assert.True(id.HasValue, error);
            try
            {
                Save(transport, id.Value, customers =>
                {
                    customers.Single(c => c.Id == Northwind).IsViewPermitted = true;
                    customers.Single(c => c.Id == Northwind).Children.Single(c => c.Id == NorthwindTankers).IsUserManagementPermitted = true;
                });
                Save(transport, id.Value, customers =>
                    customers.Single(c => c.Id == Northwind).VesselElements.Single(v => v.VesselPermission.VesselId == Borealis).IsViewPermitted = false);

                var saved = transport.GetUserCustomerPermissions(id.Value);
                var northwind = Assert.Single(saved, p => p.CustomerId == Northwind);
                Assert.False(northwind.CanAccess);
                Assert.Equal(new[] { "Northwind Aurora" }, northwind.VesselPermissions.Where(v => v.CanAccess).Select(v => v.VesselName));
                Assert.True(Assert.Single(saved, p => p.CustomerId == NorthwindTankers).CanEditUsers);
                Assert.True(transport.GetUserDetails(id.Value).CanEditUser);

                OnlineSession.AsUser(id.Value, user =>
                    Assert.Equal(new[] { "Northwind Aurora", "Northwind Crest" }, user.GetFleet(null, null).Select(v => v.Name).OrderBy(n => n)));
            }
            finally
            {
                Assert.True(transport.DeleteUser(id.Value));
            }
        }

        /// <summary>
        /// A new user of Northwind Tankers is given, in one save of the dialog's tree, only the
        /// Aurora of Northwind, where he had no rights, and sees only it. Granted Baltic Coasters
        /// too, he is saved by the manager of Northwind, who sees Baltic but doesn't manage it and
        /// finds no Baltic row in the tree, with a change on Northwind: the save goes through and
        /// the Baltic rights stay.
        /// </summary>
        [Fact]
        public void OneVesselGrantedInOneSaveAndRightsElsewhereKept()
        {
            var transport = OnlineSession.SignedIn();
            var id = transport.CreateUser(new CreateUserRequest(NorthwindTankers, "one.vessel@northwind.test", "One Vessel"), out var error);
            Assert.True(id.HasValue, error);
            try
            {
                Save(transport, id.Value, customers =>
                {
                    var northwind = customers.Single(c => c.Id == Northwind);
                    northwind.Children.Single(c => c.Id == NorthwindTankers).IsViewPermitted = false;
                    northwind.VesselElements.Single(v => v.VesselPermission.VesselId == Aurora).IsViewPermitted = true;
                });
                OnlineSession.AsUser(id.Value, user => Assert.Equal(new[] { "Northwind Aurora" }, user.GetFleet(null, null).Select(v => v.Name)));

                Save(transport, id.Value, customers => customers.Single(c => c.Id == Baltic).IsViewPermitted = true);
                Save(transport, NorthwindOps, customers => customers.Single(c => c.Id == Baltic).IsViewPermitted = true);
                OnlineSession.AsUser(NorthwindOps, manager =>
                {
                    Assert.DoesNotContain(UserManagementModel.BuildCustomersTree(manager.GetCustomers(), manager.GetUserCustomerPermissions(id.Value)), c => c.Id == Baltic);
                    Save(manager, id.Value, customers =>
                        customers.Single(c => c.Id == Northwind).VesselElements.Single(v => v.VesselPermission.VesselId == Borealis).IsViewPermitted = true);
                });
                Assert.True(transport.GetUserCustomerPermissions(id.Value).Single(p => p.CustomerId == Baltic).CanAccess);
            }
            finally
            {
                Save(transport, NorthwindOps, customers => customers.Single(c => c.Id == Baltic).IsViewPermitted = false);
                Assert.True(transport.DeleteUser(id.Value));
            }
        }

        /// <summary>
        /// The steps of UserImpersonatingModel (whose NavigationService the test host lacks): the
        /// picked user's token, then that user read with it; a further impersonation that the back
        /// end refuses keeps the session. Logging in again, as after the log-out, gives the admin back.
        /// </summary>
        [Fact]
        public void ImpersonatedTokenServesTheCallsUntilTheAdminLogsInAgain()
        {
            var transport = OnlineSession.SignedIn();
            var picked = transport.GetUsers().Single(u => u.EMail == "ops@northwind.test");
            try
            {
                Assert.Equal(OnlineTransportInitializationResultEnum.Success, transport.Impersonate(picked.Id.Value).Status);
                Assert.Equal(Northwind, transport.GetUserDetails(null).CustomerId);
                Assert.DoesNotContain(transport.GetUsers(), u => u.EMail == OnlineSession.AdminName);

                Assert.NotEqual(OnlineTransportInitializationResultEnum.Success, transport.Impersonate(BalticOfficeUser).Status);
                Assert.Equal(picked.Id, transport.GetUserDetails(null).Id);
            }
            finally
            {
                transport.Uninitialize();
                Assert.Equal(OnlineTransportInitializationResultEnum.Success, transport.Initialize(OnlineSession.AdminName, OnlineSession.AdminPassword).Status);
            }
            Assert.Equal(1, transport.GetUserDetails(null).Id);
        }

        /// <summary>
        /// The user's permissions in the dialog's tree, changed by <paramref name="change"/> and
        /// saved with what the tree grants, as the dialog's Edit and Save do.
        /// </summary>
        private static void Save(IOnlineTransport transport, int id, System.Action<List<CustomerPermissionsViewModel>> change)
        {
            var tree = UserManagementModel.BuildCustomersTree(transport.GetCustomers(), transport.GetUserCustomerPermissions(id));
            change(tree);
            var user = transport.GetUserDetails(id);
            var granted = Flatten(tree).Where(p => p.Permissions.Count > 0 || p.VesselPermissions.Any(v => v.Permissions.Count > 0)).ToList();
            Assert.True(transport.UpdateUser(id, new UpdateUserRequest(id, user.CustomerId, user.EMail, user.FullName, granted)));
        }

        private static IEnumerable<CustomerPermissionViewModel> Flatten(IEnumerable<CustomerPermissionsViewModel> customers) =>
            customers.SelectMany(c => new[] { c.CustomerPermission }.Concat(Flatten(c.Children)));
    }
}
