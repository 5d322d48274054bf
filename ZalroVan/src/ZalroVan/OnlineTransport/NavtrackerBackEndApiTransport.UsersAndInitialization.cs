/*
 * Calls the backend's user-management endpoints and turns a token fetch result into an
 * initialization outcome. Each call builds a short-lived API client from the configured base
 * address, usually authenticated through _tokenProvider and sharing one decompressing handler. It
 * then unwraps the data or the status from the ApiCall result. Password changes and
 * forgotten-password requests use a plain client without that handler, and the forgotten-password
 * request passes no credentials. Initialization succeeds only when the token response is
 * successful and a reflection step that allows bodies on GET requests also succeeds.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml.Serialization;
using Microsoft.Rest;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Net.Http;
using ZalroVan.NavTracker;
using ZalroVan.Configurations;

namespace ZalroVan.OnlineTransport
{
    internal partial class NavtrackerBackEndApiTransport : IOnlineTransport
    {
        private readonly string _navTrackerApiAddress = ConfigurationManager.AppSettings["NavtrackerBackEndApiBaseAddress"];
        /// <summary>
        /// This handler is shared by the clients built below. It decompresses gzip or deflate
        /// bodies, which RestApiResponseHandler asks for by adding an Accept-Encoding header to
        /// each request.
        /// </summary>
        private readonly HttpClientHandler _clientHandler = new HttpClientHandler()
        {
            AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
        };

        private static readonly string _shipmentOnBoardStateFlagName = "on_board";
        private static readonly string _passagePlanActiveStateFlagName = "active";
        private static readonly string _routeActiveStateFlagName = "active";
        private static readonly string _routeOriginalFormatName = "original";
        private static readonly string _routesImportSource = "NavTracker";

        #region User management
        public UserDetailsViewModel GetUserDetails(int? userId)
        {
            // With no id given, the user id comes from the current token; if that also yields
            // none, null is returned without any request.
            userId = userId ?? _tokenProvider.GetTokenUserId();
            if (!userId.HasValue)
            {
                return null;
            }
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetUserDetails(userId.Value)).Data;
            }
        }

        public IList<UserBaseViewModel> GetUsers()
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetUsers())?.Data;
            }
        }

        public bool ChangeMyPassword(string oldPassword, string newPassword)
        {
            // The password change always targets the user id taken from the current token. With no
            // user id there, false is returned and nothing is sent.
            var userId = _tokenProvider.GetTokenUserId();
            if (!userId.HasValue)
            {
                return false;
            }
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider)))
            {
                // The result is true only for a Success status; every other status gives false,
                // and its message is dropped.
                return client.ApiCall(apiClient => apiClient.ChangeUserPassword(userId.Value,
                    new ChangeUserPasswordParameters(oldPassword, newPassword))).Status == ApiResponseStatusEnum.Success;
            }
        }

        public bool ForgotPassword(string userName)
        {
            // No credentials are passed, so this call does not go through _tokenProvider.
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), null))
            {
                return client.ApiCall(apiClient => apiClient.ForgotPassword(userName)).Status == ApiResponseStatusEnum.Success;
            }
        }

        public bool DeleteUser(int userId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.DeleteUser(userId)).Status == ApiResponseStatusEnum.Success;
            }
        }

        public bool UpdateUser(int userId, UpdateUserRequest request)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.UpdateUser(userId, request)).Status == ApiResponseStatusEnum.Success;
            }
        }

        public int? CreateUser(CreateUserRequest request, out string errorMessage)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = client.ApiCall(apiClient => apiClient.CreateUser(request));

                // The message is passed out whatever the status, and Data is returned as it is, so
                // a failed call still hands back the wrapper's message.
                errorMessage = response.Message;
                return response.Data;
            }
        }
        #endregion

        /// <summary>
        /// Maps a token fetch result to an initialization outcome, checking the cases in a fixed
        /// order. Example: a wrapper with Success status but null Data skips the first branch,
        /// matches none of the other statuses, and ends as UnknownError with its message. A null
        /// wrapper ends as UnknownError with a null message. Unauthorized drops the message, while
        /// BadRequest and Forbidden keep it.
        /// </summary>
        private OnlineTransportInitializationResult GetOnlineInitializationResult(ApiResponseWrapper<TokenResponse> tokenResponseWrapper)
        {
            if (tokenResponseWrapper != null)
            {
                if (tokenResponseWrapper.Data != null && tokenResponseWrapper.Status == ApiResponseStatusEnum.Success)
                {
                    // Request setup runs only after a valid token, and if it fails, an otherwise
                    // successful login becomes UnknownError.
                    if (!InitializeRequestsData())
                    {
                        return new OnlineTransportInitializationResult(OnlineTransportInitializationResultEnum.UnknownError, "Something went wrong");
                    }
                    return new OnlineTransportInitializationResult(OnlineTransportInitializationResultEnum.Success);
                }
                if (tokenResponseWrapper.Status == ApiResponseStatusEnum.BadRequest)
                {
                    return new OnlineTransportInitializationResult(OnlineTransportInitializationResultEnum.BadRequest, tokenResponseWrapper.Message);
                }
                if (tokenResponseWrapper.Status == ApiResponseStatusEnum.Unauthorized)
                {
                    return new OnlineTransportInitializationResult(OnlineTransportInitializationResultEnum.Unauthorized);
                }
                if (tokenResponseWrapper.Status == ApiResponseStatusEnum.Forbidden)
                {
                    return new OnlineTransportInitializationResult(OnlineTransportInitializationResultEnum.Forbidden, tokenResponseWrapper.Message);
                }
            }
            return new OnlineTransportInitializationResult(OnlineTransportInitializationResultEnum.UnknownError, tokenResponseWrapper?.Message);
        }

        /// <summary>
        /// Uses reflection on non-public members of the HTTP GET method so that a body may be sent
        /// with GET. Where HttpWebRequest has no such members (.NET Core and later, whose HttpClient
        /// does not go through it) there is nothing to change.
        /// </summary>
        private bool InitializeRequestsData()
        {
            try
            {
                // The request is only created and never sent; it exists to reach the GET method's
                // internal object.
                var request = WebRequest.CreateHttp("https://localhost");
                request.Method = "GET";
                var currentMethod = request.GetType()
                    .GetProperty("CurrentMethod", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // Returning true here lets initialization carry on as a success.
                if (currentMethod == null)
                {
                    return true;
                }
                var connection = currentMethod.GetValue(request);
                connection.GetType().GetField("ContentBodyNotAllowed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(connection, false);
                return true;
            }
            catch (Exception)
            {
                // Any reflection failure gives false, including GetField finding no field, which
                // makes the SetValue call run on null.
                return false;
            }
        }
    }
}
