using Microsoft.Rest;
using NavBoxApi.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Auth operations.
    /// </summary>
    public partial interface IAuth
    {
        /// <summary>
        /// Gets an access token for the NavBox token of the APICredentials file; the other calls
        /// send it as a Bearer token.
        /// </summary>
        Task<HttpOperationResponse<APIAuthenticationTokenResponse>> GetTokenWithHttpMessagesAsync(APIAuthenticationTokenRequest request, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
