/*
 * Caches a bearer token with its refresh token and expiry time, and leaves only the way a new
 * token is obtained to subclasses. Header requests reuse the cached token until it is within two
 * minutes of expiry. After that a new token is fetched while the provider's lock is held, so
 * concurrent callers wait for that one fetch. Subclass constructors call InitializeBase once their
 * own fields are set, and ResetToken clears the cached token and the subclass's inputs.
 */
using System;
using System.Configuration;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd
{
    public abstract class TokenProviderBase : ITokenProvider
    {
        protected abstract void ResetTokenInternal();
        protected readonly string _navTrackerApiAddress = ConfigurationManager.AppSettings["NavtrackerBackEndApiBaseAddress"];
        /// <summary>
        /// One lock per provider: an impersonating provider fetches its token while holding its
        /// lock, over a client whose credentials are the wrapped provider, which takes its own.
        /// </summary>
        private readonly object _syncObject = new object();
        protected string _token;
        protected string _refreshToken;
        private DateTime _expiryTime;
        private readonly TimeSpan _tokenTimeGap = TimeSpan.FromMinutes(2);

        protected abstract ApiResponseWrapper<TokenResponse> GetToken();

        public int? GetTokenUserId()
        {
            lock (_syncObject)
            {
                return TokenParser.GetUserId(_token);
            }
        }

        public Task<AuthenticationHeaderValue> GetAuthenticationHeaderAsync(CancellationToken cancellationToken)
        {
            // The cancellation token only stops the work from starting; once the lambda runs, it
            // is not checked.
            return Task.Run(() =>
            {
                lock (_syncObject)
                {
                    // Example: an ExpiresIn of 3600 seconds lets the token be reused for about 58
                    // minutes. After that, or whenever no token is held, a new one is fetched.
                    if (_token != null && (DateTime.UtcNow + _tokenTimeGap) < _expiryTime)
                    {
                        return new AuthenticationHeaderValue("Bearer", _token);
                    }

                    var tokenResponse = GetToken();
                    if (tokenResponse?.Data != null && tokenResponse.Status == ApiResponseStatusEnum.Success)
                    {
                        InitializeTokenData(tokenResponse.Data);
                    }
                    else
                    {
                        // The exception faults the returned task, and the previously cached token
                        // fields stay unchanged.
                        throw new Exception("Can not get token");
                    }

                    return new AuthenticationHeaderValue("Bearer", _token);
                }

            }, cancellationToken);
        }

        public void ResetToken()
        {
            lock (_syncObject)
            {
                _token = null;
                _refreshToken = null;
                _expiryTime = DateTime.MinValue;
                ResetTokenInternal();
            }
        }

        /// <summary>
        /// This method takes no lock itself; callers run it either inside the lock or during
        /// construction.
        /// </summary>
        protected void InitializeTokenData(TokenResponse tokenResponse)
        {
            _token = tokenResponse.AccessToken;
            _refreshToken = tokenResponse.RefreshToken;
            // A missing ExpiresIn counts as zero, so the token is already stale at the next header
            // request.
            _expiryTime = DateTime.UtcNow.AddSeconds(tokenResponse.ExpiresIn ?? 0);
        }

        protected ApiResponseWrapper<TokenResponse> InitializeBase()
        {
            var tokenResponse = GetToken();
            if (tokenResponse?.Data != null && tokenResponse.Status == ApiResponseStatusEnum.Success)
            {
                InitializeTokenData(tokenResponse.Data);
            }
            return tokenResponse;
        }
    }
}
