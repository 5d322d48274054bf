using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Threading;
using ZalroVan.AccountManagement;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI;

namespace ZalroVan.BL
{
    /// <summary>
    /// An administrator works as another user: the user is picked from the list, the back end is
    /// then called with a token for that user (the administrator's session gets it), and the map
    /// page is built again for that user.
    /// </summary>
    internal class UserImpersonatingModel : UserListModel
    {
        private readonly ICommand _logOutCommand;
        private readonly NavigationService _navigationService;
        private readonly Dispatcher _dispatcher;
        private UserDetailsViewModel _userDetails;

        public UserImpersonatingModel(ICommand logOutCommand, NavigationService navigationService, Dispatcher dispatcher)
        {
            _logOutCommand = logOutCommand;
            _navigationService = navigationService;
            _dispatcher = dispatcher;
        }

        /// <summary>
        /// Reads the users in the background.
        /// </summary>
        public void Initialize()
        {
            Task.Run(() => Users = UserConfigurationManager.Instance.GetUserList());
        }

        /// <summary>
        /// Asks the back end for a token of the selected user; the session uses it from now on.
        /// </summary>
        public bool InitializeOnlineTransportForImpersonation()
        {
            var userId = SelectedUser?.Id;
            if (userId == null)
            {
                return false;
            }

            var result = OnlineTransportManager.Instance.CurrentTransport.Impersonate(userId.Value);
            if (result.Status != OnlineTransportInitializationResultEnum.Success)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserImpersonatingModel.InitializeOnlineTransportForImpersonation]", $"User {userId}: {result.Status} {result.Message}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the impersonated user with the new token. When it fails, the session holds a token
        /// that is no longer the administrator's, so the administrator is logged out.
        /// </summary>
        public bool LoadUserDetails()
        {
            _userDetails = OnlineTransportManager.Instance.CurrentTransport.GetUserDetails(null);
            if (_userDetails == null)
            {
                _dispatcher.BeginInvoke(new System.Action(() => _logOutCommand?.Execute(null)));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes the impersonated user the current one and opens the map page for that user.
        /// </summary>
        public void Impersonate()
        {
            if (_userDetails == null)
            {
                return;
            }

            CurrentConfiguration.Instance.CurrentUser = new UserInfoOnOnlineUser(_userDetails) { IsImpersonate = true };
            UserConfigurationManager.Instance.SetCurrentUser(_userDetails);
            CurrentConfiguration.Instance.Initialize();
            UserConfigurationManager.Instance.Initialize();
            _navigationService.Navigate(new MapPage());
        }
    }
}
