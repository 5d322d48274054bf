/*
 * Runs a drawn user object through the online back end. It is created in the first editable data
 * layer's category, saved, read back into the category's model, shared with the user's own
 * customer and unshared again, then deleted. The finally block deletes it by the id that
 * UpdateDataObject returned, even when an assertion fails.
 */
using System.Collections.Generic;
using System.Linq;
using MapControl;
using Xunit;
using ZalroVan.BL.UserObjects;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;
using ZalroVan.UI.Models.UserObjects;

namespace ZalroVan.Tests.Users
{
    [Collection(OnlineCollection.Name)]
    public class UserObjectTests
    {
        /// <summary>
        /// A line drawn in a category's new item is saved as UserConfigurationManager.SaveUserObject
        /// sends it (WKT), read back into the category's model, then made public and private again
        /// as the panel's save does, and deleted.
        /// </summary>
        [Fact]
        public void DrawnLineIsSavedAsWktReadBackAndShared()
        {
            var transport = OnlineSession.SignedIn();
            var category = UserObjectCategoryModel.FromDataLayerInfo(transport.GetDataLayers().First(l => l.IsEditable == true));
            // The edits are made on an unsaved item from CreateTempUserObject and turned into the
            // transport's object by GetEditedObjectModel, then GetUserObject.
            var drawn = new UserObjectCategoryViewModel(category).CreateTempUserObject();
            drawn.EditedName = "Test fairway";
            drawn.EditedGeography = new UserObjectGeography(null) { ObjectGeographyType = UserObjectGeography.GeographyType.Line };
            drawn.EditedGeography.GeographyLocations.Add(new LocationEx(51.9, 3.8));
            drawn.EditedGeography.GeographyLocations.Add(new LocationEx(52.1, 4.1));
            drawn.EditedGeography.GeographyLocations.Add(new LocationEx(52.4, 4.2));

            Assert.True(transport.UpdateDataObject(UserObjectModel.GetUserObject(drawn.GetEditedObjectModel()), out var id));
            try
            {
                var saved = UserObjectModel.FromUserObject(transport.GetDataObject(id), category);
                Assert.Equal(("Test fairway", category.Id, true), (saved.Name, saved.CategoryId, saved.IsEditable));
                var line = new UserObjectGeography(saved.Geography);
                Assert.Equal(UserObjectGeography.GeographyType.Line, line.ObjectGeographyType);
                // The locations come back as (latitude, longitude) in the order drawn, so swapped
                // axes or a reversed line fail here.
                Assert.Equal(new[] { (51.9, 3.8), (52.1, 4.1), (52.4, 4.2) }, line.GeographyLocations.Select(l => (l.Latitude, l.Longitude)));

                foreach (var isPublic in new[] { true, false })
                {
                    var customer = transport.GetUserDetails(null).CustomerId;
                    // Making the object public grants the customer a read-only permission
                    // (IsCanEdit false) and sends no deleted list. Making it private sends only a
                    // deletion for that customer. The granted list is read back after each step,
                    // true first and false second.
                    Assert.True(transport.UpdateDataObjectPermissions(id, new PermissionsOnDataObject(new PermissionsInfo(
                        isPublic ? new List<GrantedPermissionItem> { new GrantedPermissionItem(customer, false) } : null,
                        isPublic ? null : new List<DeletedPermissionItem> { new DeletedPermissionItem(customer) }))));
                    var granted = transport.GetDataObjectPermissions(id).UsersCustomersPermissions.GrantedPermissions;
                    Assert.Equal(isPublic, granted.Any(p => p.Id == customer && p.IsCanEdit == false));
                }
            }
            finally
            {
                Assert.True(transport.DeleteDataObject(id));
            }
        }
    }
}
