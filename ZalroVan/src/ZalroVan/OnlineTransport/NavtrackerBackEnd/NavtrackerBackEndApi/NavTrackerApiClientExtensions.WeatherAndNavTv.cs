using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rest;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi
{
    public static partial class NavTrackerApiClientExtensions
    {
            /// <summary>
            /// Stores the NavTV configuration of a vessel
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static void SetNavTvConfigurationForVessel(this INavTrackerApiClient operations, System.Int32 vesselId, NavTvConfigurationViewModel body = default(NavTvConfigurationViewModel))
            {
                // Running the async call on a thread-pool task keeps its continuations off the
                // caller's synchronization context (such as the WPF dispatcher), so blocking on
                // the result here cannot deadlock. GetAwaiter().GetResult() rethrows the original
                // exception rather than wrapping it in an AggregateException. This blocking form
                // takes no cancellation token and always passes the default one.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).SetNavTvConfigurationForVesselAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Stores the NavTV configuration of a vessel
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task SetNavTvConfigurationForVesselAsync(this INavTrackerApiClient operations, System.Int32 vesselId, NavTvConfigurationViewModel body = default(NavTvConfigurationViewModel), CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) keeps the continuation off the caller's context, which the
                // blocking wrappers rely on to avoid deadlock. Passing null for custom headers
                // sends no extra headers. The response body is not read, so only a thrown
                // exception signals failure.
                await operations.SetNavTvConfigurationForVesselWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Provide weather data to ship
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static WeatherResponse GetWeatherData(this INavTrackerApiClient operations, WeatherRequest body = default(WeatherRequest))
            {
                // Uses the same thread-pool wrapping as the configuration call, so it can be
                // called from the UI thread without deadlocking, at the cost of blocking that
                // thread until the request finishes.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetWeatherDataAsync(body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Provide weather data to ship
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<WeatherResponse> GetWeatherDataAsync(this INavTrackerApiClient operations, WeatherRequest body = default(WeatherRequest), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Disposing the operation response releases the underlying HTTP request and
                // response once the body has been taken out of it.
                using (var _result = await operations.GetWeatherDataWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Returns the deserialized body. This can be null when the service sends no
                    // content.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get info about available data types.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<WeatherElementInfo> GetAvailableWeatherDataInfo(this INavTrackerApiClient operations)
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetAvailableWeatherDataInfoAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get info about available data types.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<WeatherElementInfo>> GetAvailableWeatherDataInfoAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The request carries no parameters. Only custom headers (null here) and the
                // cancellation token are passed on.
                using (var _result = await operations.GetAvailableWeatherDataInfoWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
        }
}
