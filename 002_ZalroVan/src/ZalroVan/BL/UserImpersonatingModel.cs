using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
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
using ZalroVan.UI.Helpers;

namespace ZalroVan.BL
{
    /// <summary>
    /// An administrator works as another user: the user is picked from the list, the back end is
    /// then called with a token for that user (the administrator's session gets it), and the map
    /// page is built again for that user.
    /// </summary>
    internal class UserImpersonatingModel : INotifyPropertyChanged
    {
        private readonly ICommand _logOutCommand;
        private readonly NavigationService _navigationService;
        private readonly Dispatcher _dispatcher;
        private List<UserBaseViewModel> _users;
        private UserBaseViewModel _selectedUser;
        private string _searchText;
        private UserDetailsViewModel _userDetails;

        public event PropertyChangedEventHandler PropertyChanged;

        public UserImpersonatingModel(ICommand logOutCommand, NavigationService navigationService, Dispatcher dispatcher)
        {
            _logOutCommand = logOutCommand;
            _navigationService = navigationService;
            _dispatcher = dispatcher;
            FindNextCommand = new DelegateCommand(FindNext);
        }

        public ICommand FindNextCommand { get; }

        public List<UserBaseViewModel> Users
        {
            get { return _users; }
            private set
            {
                _users = value;
                RaisePropertyChanged();
            }
        }

        public UserBaseViewModel SelectedUser
        {
            get { return _selectedUser; }
            set
            {
                _selectedUser = value;
                RaisePropertyChanged();
            }
        }

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged();
                FindNext(null);
            }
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

        private void FindNext(object parameter)
        {
            var found = SearchHelper<UserBaseViewModel>.FindNextItemByName(Users, SelectedUser, u => $"{u.FullName} {u.EMail}", SearchText);
            if (found != null)
            {
                SelectedUser = found;
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
