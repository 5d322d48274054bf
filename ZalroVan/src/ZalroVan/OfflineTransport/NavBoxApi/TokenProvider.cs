/*
 * Supplies the Bearer header for NavBox REST calls and caches the token between calls. The fetch
 * runs synchronously on a thread-pool task under a lock, so concurrent callers wait for one fetch
 * instead of each starting their own. ResetToken clears the cache, and the next header request
 * fetches again; ResponseHandler calls it after a 401.
 */
using System;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using NavBoxApi;
using NavBoxApi.Models;

namespace ZalroVan.OfflineTransport.NavBoxApi
{
    /// <summary>
    /// Bearer token of the NavBox REST API: fetched with the NavBox token of the APICredentials
    /// file, cached, and fetched again 2 minutes before it expires or after ResetToken.
    /// </summary>
    public class TokenProvider : ITokenProvider
    {
        /// <summary>
        /// Guards both _token and _expiryTime, so a reset cannot interleave with a fetch.
        /// </summary>
        private readonly object _syncObject = new object();
        /// <summary>
        /// Refresh margin: with ExpiresIn 600, expiry is now plus 10 minutes, and a new fetch
        /// happens after about 8.
        /// </summary>
        private readonly TimeSpan _tokenTimeGap = TimeSpan.FromMinutes(2);

        private readonly Uri _serviceUri;
        private readonly APIAuthenticationTokenRequest _tokenRequest;

        private string _token;
        private DateTime _expiryTime;

        public TokenProvider(string hostName, string navBoxToken, string clientHostName, string softwareName, string softwareVersion)
        {
            _serviceUri = new Uri(string.Format("https://{0}:8010", hostName));
            _tokenRequest = new APIAuthenticationTokenRequest(null, navBoxToken, clientHostName, softwareName, softwareVersion);
        }

        public Task<AuthenticationHeaderValue> GetAuthenticationHeaderAsync(CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                lock (_syncObject)
                {
                    // A null token covers both the first call and a call after ResetToken.
                    if (_token == null || _expiryTime <= DateTime.UtcNow + _tokenTimeGap)
                    {
                        using (var navBox = new NavBoxInternalApiClient(_serviceUri, (ServiceClientCredentials)null))
                        {
                            var tokenResponse = navBox.Auth.GetToken(_tokenRequest);
                            // A null response or an empty token throws, and the exception surfaces
                            // through the returned task.
                            if (string.IsNullOrEmpty(tokenResponse?.AccessToken))
                            {
                                throw new Exception("Can not get NavBox token");
                            }

                            _token = tokenResponse.AccessToken;
                            // A missing ExpiresIn counts as 0, so this token serves the current
                            // call and the next call fetches again.
                            _expiryTime = DateTime.UtcNow.AddSeconds(tokenResponse.ExpiresIn ?? 0);
                        }
                    }

                    return new AuthenticationHeaderValue("Bearer", _token);
                }
            }, cancellationToken);
        }

        public void ResetToken()
        {
            lock (_syncObject)
            {
                // Only the token is cleared; the null token alone forces the next fetch.
                _token = null;
            }
        }
    }
}
