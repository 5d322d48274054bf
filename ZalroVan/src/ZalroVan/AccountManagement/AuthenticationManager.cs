namespace ZalroVan.AccountManagement
{
    using System;
    using System.Threading.Tasks;
    using Auxiliary;
    using Configurations;
    using OnlineTransport;
    using OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
    using PortalService;
    using UI.Converters;

    /// <summary>
    /// Manages password and user authentication
    /// </summary>
    internal class AuthenticationManager
    {
        #region Singleton

        /// <summary>
        /// Static instance of AuthenticationManager
        /// </summary>
        private static readonly AuthenticationManager Manager = new AuthenticationManager();

        /// <summary>
        /// Gets instance of AuthenticationManager
        /// </summary>
        public static AuthenticationManager Instance => Manager;
        #endregion

        #region Events

        /// <summary>
        /// Event that is raised when login process is completed
        /// </summary>
        public event EventHandler<LoginCompletedInfo> LoginCompleted;

        /// <summary>
        /// Event that is raised when logout process just started
        /// </summary>
        public event EventHandler LoggingOut;
        #endregion

        #region Nested enumerations

        /// <summary>
        /// Available login statuses
        /// </summary>
        public enum LoginStatus
        {
            /// <summary>
            /// Succeeded
            /// </summary>
            Succeeded,

            /// <summary>
            /// Offline profile is not found
            /// </summary>
            LocalProfileNotFound,

            /// <summary>
            /// Invalid login or password for local profile
            /// </summary>
            InvalidCredentials,

            /// <summary>
            /// Unable to login because of portal error
            /// </summary>
            InternalError
        }
        #endregion

        #region Public actions

        /// <summary>
        /// Starts a login process
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="password">Password</param>
        public void Login(string login, string password)
        {
            // A null or empty login is treated as a guest sign-in rather than an error; this path
            // runs synchronously on the caller's thread, so LoginCompleted is raised before Login
            // returns.
            if (string.IsNullOrEmpty(login))
            {
                this.LoginGuest();
                return;
            }

            // Credentialed logins run on a thread-pool task, so LoginCompleted handlers for this
            // path are invoked off the caller's thread and must marshal to the UI themselves.
            var task = new Task(() => this.LoginInternal(login, password));
            task.Start();
        }

        /// <summary>
        /// Processes the logout
        /// </summary>
        public void Logout()
        {
            // Subscribers are notified before CurrentUser is cleared, so LoggingOut handlers can
            // still read the outgoing user.
            this.RaiseLoggingOut();
            CurrentConfiguration.Instance.CurrentUser = null;
            UserConfigurationManager.Instance.FleetUpdateTimerStop();
            OnlineTransportManager.Instance.CurrentTransport.Uninitialize();
        }

        /// <summary>
        /// Note the argument order: the new password comes first here but is passed second to the
        /// transport. Any exception is logged and reported as false, so callers cannot tell a
        /// rejected password from a transport failure.
        /// </summary>
        public bool ChangePassword(string newPassword, string oldPassword)
        {
            try
            {
                return OnlineTransportManager.Instance.CurrentTransport.ChangeMyPassword(oldPassword, newPassword);
            }
            catch (Exception exception)
            {
                Logger.Log(Logger.LoggingType.Error, "[AuthenticationManager.ChangePassword]", string.Empty, exception);
                return false;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="AuthenticationManager"/> class from being created.
        /// </summary>
        protected AuthenticationManager()
        {

        }
        #endregion

        #region Private actions

        /// <summary>
        /// Process the login using online portal
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="password">Password</param>
        protected void LoginInternal(string login, string password)
        {
            try
            {
                // Testing mode takes precedence over both offline and online modes and never
                // contacts the transport.
                if (CurrentConfiguration.Instance.IsTestingMode)
                {
                    IUserInfo userInfo = new TestUserInfo();
                    var status = LoginStatus.Succeeded;
                    CurrentConfiguration.Instance.CurrentUser = userInfo;
                    // An empty view model is stored in the user configuration while CurrentUser is
                    // a TestUserInfo, so the two do not describe the same user in this mode.
                    UserConfigurationManager.Instance.SetCurrentUser(new UserDetailsViewModel());

                    this.RaiseLoginCompleted(status, userInfo, null);
                    return;
                }

                // Adding ability to start NavTracker without connection to Internet
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    bool profileFound;
                    // In offline mode CurrentUser is never assigned, even on success; only the
                    // event carries the user info.
                    IUserInfo userInfo = this.LoadUserFromLocalStorage(login, password, out profileFound);
                    var status = LoginStatus.Succeeded;

                    if (userInfo == null)
                    {
                        // A null user is reported as LocalProfileNotFound unless a profile was
                        // found, in which case the credentials are taken as wrong.
                        status = profileFound ? LoginStatus.InvalidCredentials : LoginStatus.LocalProfileNotFound;
                    }

                    this.RaiseLoginCompleted(status, userInfo, null);
                    return;
                }

                try
                {
                    // Initialize must succeed before GetUserDetails is called; Unauthorized maps
                    // to InvalidCredentials, every other non-success status maps to InternalError
                    // with the transport's message.
                    OnlineTransportInitializationResult result = OnlineTransportManager.Instance.CurrentTransport.Initialize(login, password);
                    if (result.Status == OnlineTransportInitializationResultEnum.Unauthorized)
                    {
                        RaiseLoginCompleted(LoginStatus.InvalidCredentials, null, null);
                    }
                    else if (result.Status != OnlineTransportInitializationResultEnum.Success)
                    {
                        RaiseLoginCompleted(LoginStatus.InternalError, null, result.Message);
                    }
                    else
                    {
                        var userDetails = OnlineTransportManager.Instance.CurrentTransport.GetUserDetails(null);
                        if (userDetails == null)
                        {
                            RaiseLoginCompleted(LoginStatus.InternalError, null, "Unable to get info about user");
                        }
                        else
                        {
                            IUserInfo userInfo = new UserInfoOnOnlineUser(userDetails);
                            // CurrentUser is set before the user configuration and before the
                            // event, so LoginCompleted handlers see the new user already in place.
                            CurrentConfiguration.Instance.CurrentUser = userInfo;
                            UserConfigurationManager.Instance.SetCurrentUser(userDetails);

                            RaiseLoginCompleted(LoginStatus.Succeeded, userInfo, null);
                        }
                    }
                }
                catch (Exception)
                {
                    // Exceptions from the transport become InternalError with no message; the
                    // outer catch covers failures in the testing and offline branches.
                    this.RaiseLoginCompleted(LoginStatus.InternalError, null, null);
                }
            }
            catch (Exception)
            {
                this.RaiseLoginCompleted(LoginStatus.InternalError, null, null);
            }
        }

        /// <summary>
        /// Process the login as a guest user
        /// </summary>
        protected void LoginGuest()
        {
            try
            {
                // Id 0 is what makes UserInfoOnOnlineUser report IsGuest as true and deny password
                // change.
                var guestUser = new UserDetailsViewModel
                {
                    Id = 0,
                    FullName = "Guest"
                };
                var userInfo = new UserInfoOnOnlineUser(guestUser);
                CurrentConfiguration.Instance.CurrentUser = userInfo;
                UserConfigurationManager.Instance.SetCurrentUser(guestUser);

                this.RaiseLoginCompleted(LoginStatus.Succeeded, userInfo, null);
            }
            catch (Exception)
            {
                this.RaiseLoginCompleted(LoginStatus.InternalError, null, null);
            }
        }

        /// <summary>
        /// Process forgot password
        /// </summary>
        /// <param name="username"></param>
        public bool? ForgotPassword(string username)
        {
            try
            {
                // Returns null, not false, when the call throws, so callers can separate a failed
                // request from a negative answer.
                return OnlineTransportManager.Instance.CurrentTransport.ForgotPassword(username);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Process the login on offline
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="password">Password</param>
        /// <param name="isProfileFound">Indicates whether user was found</param>
        /// <returns>User info</returns>
        protected IUserInfo LoadUserFromLocalStorage(string login, string password, out bool isProfileFound)
        {
            // Always reports no profile and returns null, so offline login always ends in
            // LocalProfileNotFound.
            isProfileFound = false;

            return null;
        }
        #endregion

        #region Private raising events

        /// <summary>
        /// Raise LoginCompleted event
        /// </summary>
        /// <param name="loginStatus">Status</param>
        /// <param name="userInfo">User info</param>
        /// <param name="error">Error if any</param>
        protected virtual void RaiseLoginCompleted(LoginStatus loginStatus, IUserInfo userInfo, string error)
        {
            // Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            EventHandler<LoginCompletedInfo> handler = this.LoginCompleted;
            handler?.Invoke(this, new LoginCompletedInfo(loginStatus, userInfo, error));
        }

        /// <summary>
        /// Raise LoggingOut event
        /// </summary>
        protected virtual void RaiseLoggingOut()
        {
            EventHandler handler = this.LoggingOut;
            handler?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Nested classes

        #region Helper classes

        /// <summary>
        /// LoginCompleted information
        /// </summary>
        public class LoginCompletedInfo : EventArgs
        {
            #region Constructors and Destructor

            /// <summary>
            /// Initializes a new instance of the <see cref="LoginCompletedInfo" /> class.
            /// </summary>
            /// <param name="loginStatus">Status</param>
            /// <param name="userInfo">User info</param>
            /// <param name="error">Error if any</param>
            public LoginCompletedInfo(LoginStatus loginStatus, IUserInfo userInfo, string error)
            {
                this.LoginStatus = loginStatus;
                this.UserInfo = userInfo;
                this.Error = error;
            }
            #endregion

            #region Public properties

            /// <summary>
            /// Gets login status
            /// </summary>
            public LoginStatus LoginStatus { get; }

            /// <summary>
            /// Gets user info if login is succeeded
            /// </summary>
            public IUserInfo UserInfo { get; }

            /// <summary>
            /// Gets error message if login is failed
            /// </summary>
            public string Error { get; }
            #endregion
        }
        #endregion

        #endregion
    }
}
