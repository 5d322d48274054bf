/*
 * Obtains an access token for a given user id by calling the backend with another provider's
 * credentials, so the wrapped provider's token authorizes that request. The constructor stores
 * both inputs and fetches the first token straight away through the base class. Later fetches
 * happen only when the base finds the cached token stale. Resetting clears both inputs, and after
 * that any further fetch throws ArgumentException.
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
    public class ImpersonateTokenProvider : TokenProviderBase
    {
        private int? _userId;
        private ITokenProvider _tokenProvider;

        public ImpersonateTokenProvider(int userId, ITokenProvider tokenProvider, out ApiResponseWrapper<TokenResponse> initializationResponse)
        {
            _userId = userId;
            _tokenProvider = tokenProvider;
            // Both fields must be assigned before this call, because the fetch it triggers reads
            // them.
            initializationResponse = InitializeBase();
        }

        protected override ApiResponseWrapper<TokenResponse> GetToken()
        {
            if (!_userId.HasValue || _tokenProvider == null)
            {
                throw new ArgumentException("Parameters can not be null");
            }

            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider)))
            {
                return client.ApiCall(endClient =>
                {
                    if (endClient == null)
                    {
                        return null;
                    }
                    return endClient.GetTokenForUser(_userId.Value);

                });
            }
        }

        protected override void ResetTokenInternal()
        {
            _tokenProvider = null;
            _userId = null;
        }
    }
}
