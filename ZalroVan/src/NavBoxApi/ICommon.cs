/*
 * Declares the Common operation group, which Common implements and CommonExtensions wraps.
 * CheckConnection and Log have no Body, and IsBusy answers with a nullable bool.
 */
using Microsoft.Rest;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Common operations; they answer without a token too.
    /// </summary>
    public partial interface ICommon
    {
        Task<HttpOperationResponse> CheckConnectionWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<bool?>> IsBusyWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The six strings are separate parameters here, but Common sends them together as one JSON
        /// object.
        /// </summary>
        Task<HttpOperationResponse> LogWithHttpMessagesAsync(string type, string source, string message, string appName, string appVersion, string stackTrace, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
