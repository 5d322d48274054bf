/*
 * Declares a view model whose only constructor takes a user's details and a list of customer
 * permissions.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;

    public class UserDetailsWithPermissionsViewModel
    {
        public UserDetailsWithPermissionsViewModel(UserDetailsViewModel userDetailsViewModel, IList<CustomerPermissionViewModel> customerPermissions)
        {

        }
    }
}
