/*
 * Requests an access token from the NavBox internal API. Auth keeps only the client it was built
 * with and passes it, the POST method and the GetToken path to HttpOperations.SendAsync. That call
 * builds, signs and sends the request, then reads the JSON answer as an
 * APIAuthenticationTokenResponse.
 */
using Microsoft.Rest;
using NavBoxApi.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Auth operations.
    /// </summary>
    public partial class Auth : IServiceOperations<NavBoxInternalApiClient>, IAuth
    {
        public Auth(NavBoxInternalApiClient client)
        {
            Client = client ?? throw new ArgumentNullException("client");
        }

        /// <summary>
        /// Gets a reference to the NavBoxInternalApiClient
        /// </summary>
        public NavBoxInternalApiClient Client { get; private set; }

        public Task<HttpOperationResponse<APIAuthenticationTokenResponse>> GetTokenWithHttpMessagesAsync(APIAuthenticationTokenRequest request, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The request model goes as the JSON body, and no query parameters are passed.
            return HttpOperations.SendAsync<APIAuthenticationTokenResponse>(Client, "POST", "api/Auth/GetToken", request, customHeaders, cancellationToken);
        }
    }
}
