/*
 * Obtains access tokens from the backend for a user name and password, and sends client
 * information with each request over a client given no credentials. Each fetch first tries the
 * stored refresh token, if there is one. It falls back to the user name and password when that
 * attempt returns nothing or throws. The constructor stores the credentials and fetches the first
 * token at once. No refresh token is held yet at that point, so that first fetch always goes
 * straight to the credentials.
 */
using System;
using Microsoft.Rest;
using System.Net.Http;
using ZalroVan.NavTracker;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Configurations;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd
{
    public class TokenProvider : TokenProviderBase
    {
        private string[] _lastCredentials;

        public TokenProvider(string userName, string password, out ApiResponseWrapper<TokenResponse> initializationResponse)
        {
            _lastCredentials = new[] { userName, password };
            initializationResponse = InitializeBase();
        }

        protected override ApiResponseWrapper<TokenResponse> GetToken()
        {
            if (_lastCredentials == null)
            {
                throw new ArgumentException("Credentials can not be null");
            }
            var userName = _lastCredentials[0];
            var password = _lastCredentials[1];

            var clientInfo = ClientDataManager.ClientInfo;

            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), null))
            {
                TokenResponse tokenResponse = null;
                if (!string.IsNullOrEmpty(_refreshToken))
                {
                    try
                    {
                        // Any failure here is swallowed so that the credential request below still
                        // runs.
                        tokenResponse = client.GetToken(new TokenRequest(null, null, _refreshToken, clientInfo));
                    }
                    catch (Exception)
                    {
                    }
                    if (tokenResponse != null)
                    {
                        return new ApiResponseWrapper<TokenResponse>
                        {
                            Data = tokenResponse,
                            Status = ApiResponseStatusEnum.Success
                        };
                    }
                }

                return client.ApiCall(endClient =>
                {
                    if (endClient == null)
                    {
                        return null;
                    }
                    // The refresh token is passed as null here, so only the user name and password
                    // authenticate this request.
                    return endClient.GetToken(new TokenRequest(userName, password, null, clientInfo));

                });
            }
        }

        protected override void ResetTokenInternal()
        {
            _lastCredentials = null;
        }
    }
}
