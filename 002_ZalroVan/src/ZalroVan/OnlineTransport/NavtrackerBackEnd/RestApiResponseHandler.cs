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
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Runs the inner send on a pool thread and blocks on its Result there, so the caller's
            // thread is not held.
            return Task.Run(() =>
            {
                request.Headers.Add("Accept-Encoding", "gzip, deflate");

                return base.SendAsync(request, cancellationToken).Result;

            }, cancellationToken);
        }
    }
}
