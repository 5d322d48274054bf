namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi
{
    using Microsoft.Rest;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for NavTrackerApiClient.
    /// </summary>
    public static partial class NavTrackerApiClientExtensions
    {
            /// <summary>
            /// Gets Token by userId
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='userId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.TokenResponse> GetTokenForUserAsync(this INavTrackerApiClient operations, int userId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // null means no custom request headers are added. ConfigureAwait(false) keeps the
                // continuation off the caller's synchronization context, which is part of why the
                // blocking wrappers can wait safely. Only Body is returned, and the response
                // messages are disposed when the using block ends.
                using (HttpOperationResponse<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.TokenResponse> _result = await operations.GetTokenForUserWithHttpMessagesAsync(userId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets speed range information for specified vessels
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            public static IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel> GetSpeedRangeInfosForVessels(this INavTrackerApiClient operations, ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoForVesselsRequest body = default(ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoForVesselsRequest))
            {
                // The blocking form runs the asynchronous call on a thread-pool thread through
                // TaskScheduler.Default instead of on the caller's thread. Awaits inside it then
                // do not try to resume on a UI synchronization context that is itself blocked
                // waiting here, which would hang. Unwrap turns the Task<Task<T>> from StartNew
                // into the inner call's task. GetAwaiter().GetResult() rethrows the original
                // exception rather than an AggregateException. CancellationToken.None means a
                // blocking caller cannot cancel the request.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetSpeedRangeInfosForVesselsAsync(body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets speed range information for specified vessels
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel>> GetSpeedRangeInfosForVesselsAsync(this INavTrackerApiClient operations, ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoForVesselsRequest body = default(ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoForVesselsRequest), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The deserialized list is returned after the response is disposed. The list is
                // already in memory, so disposing the HTTP messages does not affect it.
                using (HttpOperationResponse<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel>> _result = await operations.GetSpeedRangeInfosForVesselsWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets speed range information for VesselId
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel GetSpeedRangeInfoByVessel(this INavTrackerApiClient operations, int vesselId)
            {
                // The client is passed as the StartNew state argument and cast back, so the same
                // pattern works for every wrapper. The thread-pool hop, Unwrap and GetResult serve
                // the same purpose as in the other blocking forms. Cancellation is not available
                // here.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetSpeedRangeInfoByVesselAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets speed range information for VesselId
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel> GetSpeedRangeInfoByVesselAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Body has already been deserialized by the time it is read, so returning it from
                // inside the using block is fine even though the response is disposed right after.
                using (HttpOperationResponse<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel> _result = await operations.GetSpeedRangeInfoByVesselWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Sets speed range information for VesselId
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void SetSpeedRangeInfoForVessel(this INavTrackerApiClient operations, int vesselId, ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel body = default(ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel))
            {
                // The method blocks until the update completes and rethrows any failure from the
                // asynchronous call unwrapped. Without Unwrap, GetResult would only wait for the
                // outer task that starts the call, and the method would return before the request
                // finished.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).SetSpeedRangeInfoForVesselAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Sets speed range information for VesselId
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task SetSpeedRangeInfoForVesselAsync(this INavTrackerApiClient operations, int vesselId, ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel body = default(ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.SpeedRangeInfoViewModel), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The response of a call with no result is not inspected. Any error is seen only
                // as an exception thrown by the awaited call.
                await operations.SetSpeedRangeInfoForVesselWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Get image for vessel
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static Stream GetVesselImage(this INavTrackerApiClient operations, int vesselId)
            {
                // The blocking form returns the same rewound in-memory copy as
                // GetVesselImageAsync. The caller must dispose the stream.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselImageAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets image for vessel
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<Stream> GetVesselImageAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The buffer is created before the request so that the same instance can be
                // filled, rewound and returned once the response is disposed.
                Stream _finalStream = new MemoryStream();
                // No custom headers are added. The caller's token is forwarded, so cancelling it
                // stops the request before the copy starts.
                using (HttpOperationResponse<Stream> _result = await operations.GetVesselImageWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    // The response body stream belongs to the HTTP response, which the using block
                    // disposes on exit. The bytes are therefore copied into memory first, so the
                    // stream handed back stays readable after the response is gone.
                    await _result.Body.CopyToAsync(_finalStream);
                }
                // CopyToAsync leaves the position at the end of the copied data. Rewinding lets
                // the caller read the image from its first byte; without it a read would return
                // nothing. For example, a 2048-byte image leaves Position at 2048 until this line
                // sets it to 0.
                _finalStream.Seek(0, SeekOrigin.Begin);
                // The caller owns this MemoryStream and is responsible for disposing it. It holds
                // the whole image in memory, so its size grows with the image.
                return _finalStream;
        }

            /// <summary>
            /// Update vessel image
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void SetVesselImage(this INavTrackerApiClient operations, int vesselId, byte[] body = default(byte[]))
            {
                // The body array is captured by the lambda and is not copied. Changing it before
                // this call returns would change what gets sent.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).SetVesselImageAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Update vessel image
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task SetVesselImageAsync(this INavTrackerApiClient operations, int vesselId, byte[] body = default(byte[]), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The byte array is forwarded as given. A null body is passed straight through,
                // because null is the parameter's default.
                await operations.SetVesselImageWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Delete vessel image
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static void DeleteVesselImage(this INavTrackerApiClient operations, int vesselId)
            {
                // This blocks on a thread-pool thread in the same way as the other blocking
                // wrappers, so it does not deadlock on a UI thread.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).DeleteVesselImageAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Delete vessel image
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task DeleteVesselImageAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // As with the other calls with no result, success is signalled only by the absence
                // of an exception.
                await operations.DeleteVesselImageWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Gets vessel additional info by vesselId
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselAdditionalInfoViewModel GetVesselAdditionalInfo(this INavTrackerApiClient operations, int vesselId)
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselAdditionalInfoAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets vessel additional info by vesselId
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselAdditionalInfoViewModel> GetVesselAdditionalInfoAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The deserialized model is taken from Body before the using block disposes the
                // response.
                using (HttpOperationResponse<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselAdditionalInfoViewModel> _result = await operations.GetVesselAdditionalInfoWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets vessel details by vesselId
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselDetailsViewModel GetVesselDetails(this INavTrackerApiClient operations, int vesselId)
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselDetailsAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets vessel details by vesselId
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselDetailsViewModel> GetVesselDetailsAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // This follows the same pattern as the other fetches: the model is returned and
                // the HTTP messages are released on exit.
                using (HttpOperationResponse<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselDetailsViewModel> _result = await operations.GetVesselDetailsWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get vessel operational area
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static string GetVesselOperationalArea(this INavTrackerApiClient operations, int vesselId)
            {
                // The result is the string body exactly as the async form returns it, with no
                // further parsing here.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselOperationalAreaAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get vessel operational area
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetVesselOperationalAreaAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The string body is read before the response is disposed.
                using (HttpOperationResponse<string> _result = await operations.GetVesselOperationalAreaWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Update vessel operational area
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.ModificationResultViewModel UpdateVesselOperationalArea(this INavTrackerApiClient operations, int vesselId, string body = default(string))
            {
                // This blocks until the service replies and returns its
                // ModificationResultViewModel. Failures surface as exceptions, not as a null
                // result.
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateVesselOperationalAreaAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Update vessel operational area
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.ModificationResultViewModel> UpdateVesselOperationalAreaAsync(this INavTrackerApiClient operations, int vesselId, string body = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The update result model is taken from Body. Disposing the response afterwards
                // does not affect the returned object.
                using (HttpOperationResponse<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.ModificationResultViewModel> _result = await operations.UpdateVesselOperationalAreaWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets vessel subscriptions
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselSubscriptionItem> GetVesselSubscriptions(this INavTrackerApiClient operations, int vesselId)
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselSubscriptionsAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets vessel subscriptions
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselSubscriptionItem>> GetVesselSubscriptionsAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The subscription list is returned as deserialized, with no filtering or copying
                // here.
                using (HttpOperationResponse<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselSubscriptionItem>> _result = await operations.GetVesselSubscriptionsWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Add crew picture info
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void AddCrewPictureInfo(this INavTrackerApiClient operations, int vesselId, ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselCrewPictureInfoViewModel body = default(ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselCrewPictureInfoViewModel))
            {
                // This has no return value, so completion without an exception is the only sign
                // that the call went through.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).AddCrewPictureInfoAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Add crew picture info
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task AddCrewPictureInfoAsync(this INavTrackerApiClient operations, int vesselId, ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselCrewPictureInfoViewModel body = default(ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselCrewPictureInfoViewModel), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The crew picture info model is forwarded unchanged. Its default is null, which
                // is passed through as-is.
                await operations.AddCrewPictureInfoWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Gets ecdis history for vessel
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.EcdisViewModel> GetVesselEcdises(this INavTrackerApiClient operations, int vesselId)
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselEcdisesAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets ecdis history for vessel
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.EcdisViewModel>> GetVesselEcdisesAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The ECDIS history list is returned as deserialized by the client.
                using (HttpOperationResponse<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.EcdisViewModel>> _result = await operations.GetVesselEcdisesWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets vessel costs
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.CostYearViewModel> GetVesselCosts(this INavTrackerApiClient operations, int vesselId)
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselCostsAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets vessel costs
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.CostYearViewModel>> GetVesselCostsAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The cost list is returned as deserialized by the client.
                using (HttpOperationResponse<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.CostYearViewModel>> _result = await operations.GetVesselCostsWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets ADP keys for vessel
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.AdpKeysInfoViewModel GetVesselAdpKeys(this INavTrackerApiClient operations, int vesselId)
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselAdpKeysAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets ADP keys for vessel
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.AdpKeysInfoViewModel> GetVesselAdpKeysAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The key info model is returned as deserialized, and this layer does nothing else
                // with it.
                using (HttpOperationResponse<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.AdpKeysInfoViewModel> _result = await operations.GetVesselAdpKeysWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Gets vessel finance invoices
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            public static IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.InvoiceInfoViewModel> GetVesselInvoices(this INavTrackerApiClient operations, int vesselId)
            {
                return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselInvoicesAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Gets vessel finance invoices
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.InvoiceInfoViewModel>> GetVesselInvoicesAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The invoice list is returned as deserialized.
                using (HttpOperationResponse<IList<ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.InvoiceInfoViewModel>> _result = await operations.GetVesselInvoicesWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Update crew picture info
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='pictureId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            public static void UpdateCrewPictureInfo(this INavTrackerApiClient operations, int vesselId, int pictureId, ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselCrewPictureInfoViewModel body = default(ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselCrewPictureInfoViewModel))
            {
                // vesselId and pictureId are both captured and forwarded in the same order the
                // async form expects. Swapping them would still compile, because both are int.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateCrewPictureInfoAsync(vesselId, pictureId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Update crew picture info
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='pictureId'>
            /// </param>
            /// <param name='body'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task UpdateCrewPictureInfoAsync(this INavTrackerApiClient operations, int vesselId, int pictureId, ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselCrewPictureInfoViewModel body = default(ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.VesselCrewPictureInfoViewModel), CancellationToken cancellationToken = default(CancellationToken))
            {
                // vesselId and pictureId are passed in that order ahead of the body.
                await operations.UpdateCrewPictureInfoWithHttpMessagesAsync(vesselId, pictureId, body, null, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Delete vessel crew image
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='pictureId'>
            /// </param>
            public static void DeleteVesselCrewImage(this INavTrackerApiClient operations, int vesselId, int pictureId)
            {
                // The argument order is vesselId, then pictureId. Both are int, so the compiler
                // will not catch a swap.
                Task.Factory.StartNew(s => ((INavTrackerApiClient)s).DeleteVesselCrewImageAsync(vesselId, pictureId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Delete vessel crew image
            /// </summary>
            /// <remarks>
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='vesselId'>
            /// </param>
            /// <param name='pictureId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task DeleteVesselCrewImageAsync(this INavTrackerApiClient operations, int vesselId, int pictureId, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Only cancellation is forwarded here, and no custom headers are added.
                await operations.DeleteVesselCrewImageWithHttpMessagesAsync(vesselId, pictureId, null, cancellationToken).ConfigureAwait(false);
            }
        }
}
