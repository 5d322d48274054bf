/*
 * Sends the three Common operations through HttpOperations with the client given at construction.
 * CheckConnection and Log return no Body, and IsBusy reads a nullable bool from the JSON answer.
 * Log packs its six strings into one dictionary that becomes the body.
 */
using Microsoft.Rest;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Common operations.
    /// </summary>
    public partial class Common : IServiceOperations<NavBoxInternalApiClient>, ICommon
    {
        public Common(NavBoxInternalApiClient client)
        {
            Client = client ?? throw new ArgumentNullException("client");
        }

        /// <summary>
        /// Gets a reference to the NavBoxInternalApiClient
        /// </summary>
        public NavBoxInternalApiClient Client { get; private set; }

        public Task<HttpOperationResponse> CheckConnectionWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // GET with no body and no query. A completed task means a success status, since
            // HttpOperations throws on any other status.
            return HttpOperations.SendAsync(Client, "GET", "api/Common/CheckConnection", null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<bool?>> IsBusyWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The Body is bool?, so a JSON null answer reaches the caller as null, not false.
            return HttpOperations.SendAsync<bool?>(Client, "GET", "api/Common/IsBusy", null, customHeaders, cancellationToken);
        }

        /// <summary>
        /// The entry goes as a JSON body, since a message and its stack trace may be longer than
        /// a query string allows.
        /// </summary>
        public Task<HttpOperationResponse> LogWithHttpMessagesAsync(string type, string source, string message, string appName, string appVersion, string stackTrace, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The keys are the wire names in snake case, so renaming a C# parameter does not
            // change the request. This body is never null, so the POST always carries JSON
            // content.
            var _entry = new Dictionary<string, string>
            {
                ["type"] = type,
                ["source"] = source,
                ["message"] = message,
                ["app_name"] = appName,
                ["app_version"] = appVersion,
                ["stack_trace"] = stackTrace
            };
            return HttpOperations.SendAsync(Client, "POST", "api/Common/Log", _entry, customHeaders, cancellationToken);
        }
    }
}
