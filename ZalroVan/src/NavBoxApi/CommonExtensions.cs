/*
 * Gives ICommon callers short forms that drop the HTTP details. Each async form awaits its
 * WithHttpMessages operation and disposes the response, returning only the Body where there is
 * one. Each sync form blocks on its async form with GetAwaiter().GetResult(), which rethrows the
 * original exception rather than an AggregateException.
 */
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Extension methods for Common.
    /// </summary>
    public static class CommonExtensions
    {
        public static void CheckConnection(this ICommon operations)
        {
            operations.CheckConnectionAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// The response has no Body, so it is disposed at once; failures surface as exceptions from
        /// the awaited call.
        /// </summary>
        public static async Task CheckConnectionAsync(this ICommon operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            (await operations.CheckConnectionWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false)).Dispose();
        }

        public static bool? IsBusy(this ICommon operations)
        {
            return operations.IsBusyAsync().GetAwaiter().GetResult();
        }

        public static async Task<bool?> IsBusyAsync(this ICommon operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.IsBusyWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                // The Body is already deserialized, so it stays valid after the using block
                // disposes the response.
                return _result.Body;
            }
        }

        public static void Log(this ICommon operations, string type, string source, string message, string appName, string appVersion, string stackTrace)
        {
            operations.LogAsync(type, source, message, appName, appVersion, stackTrace).GetAwaiter().GetResult();
        }

        public static async Task LogAsync(this ICommon operations, string type, string source, string message, string appName, string appVersion, string stackTrace, CancellationToken cancellationToken = default(CancellationToken))
        {
            (await operations.LogWithHttpMessagesAsync(type, source, message, appName, appVersion, stackTrace, null, cancellationToken).ConfigureAwait(false)).Dispose();
        }
    }
}
