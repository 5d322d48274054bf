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
        private const int Northwind = 2, NorthwindTankers = 3, NorthwindCrest = 103, Baltic = 4, BalticOfficeUser = 4;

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
                Assert.DoesNotContain(saved, p => p.CustomerId == Baltic);
            }
            finally
            {
                Assert.True(transport.DeleteUser(id.Value));
            }
            Assert.DoesNotContain(transport.GetUsers(), u => u.Id == id);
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

        private static IEnumerable<CustomerPermissionViewModel> Flatten(IEnumerable<CustomerPermissionsViewModel> customers) =>
            customers.SelectMany(c => new[] { c.CustomerPermission }.Concat(Flatten(c.Children)));
    }
}
