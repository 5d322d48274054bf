/*
 * Wraps the Auth operation for callers that want only the token. The async form awaits the full
 * HTTP result, keeps its Body and disposes the rest; the sync form blocks on the async one.
 */
using NavBoxApi.Models;
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Extension methods for Auth.
    /// </summary>
    public static class AuthExtensions
    {
        public static APIAuthenticationTokenResponse GetToken(this IAuth operations, APIAuthenticationTokenRequest request)
        {
            return operations.GetTokenAsync(request).GetAwaiter().GetResult();
        }

        public static async Task<APIAuthenticationTokenResponse> GetTokenAsync(this IAuth operations, APIAuthenticationTokenRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetTokenWithHttpMessagesAsync(request, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
