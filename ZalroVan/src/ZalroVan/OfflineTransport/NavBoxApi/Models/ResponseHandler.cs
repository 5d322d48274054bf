using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ZalroVan.OfflineTransport.NavBoxApi.Models
{
    /// <summary>
    /// Sends a request that the NavBox rejects as unauthorized once more with a new token, for a
    /// token that the NavBox dropped before its expiry time (a restart of the NavBox).
    /// </summary>
    public class ResponseHandler : DelegatingHandler
    {
        private readonly TokenProvider _tokenProvider;

        public ResponseHandler(TokenProvider tokenProvider)
        {
            _tokenProvider = tokenProvider;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            if (response.StatusCode != HttpStatusCode.Unauthorized || request.Headers.Authorization == null)
            {
                return response;
            }

            response.Dispose();
            _tokenProvider.ResetToken();
            request.Headers.Authorization = await _tokenProvider.GetAuthenticationHeaderAsync(cancellationToken).ConfigureAwait(false);
            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
