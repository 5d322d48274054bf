using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd
{
    /// <summary>
    /// Adds an Accept-Encoding header to each outgoing request.
    /// </summary>
    public class RestApiResponseHandler : DelegatingHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Awaits the inner send, so no thread is held while it runs.
            request.Headers.Add("Accept-Encoding", "gzip, deflate");

            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
