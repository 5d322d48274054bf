using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using Microsoft.Rest;
using Newtonsoft.Json;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi
{
    /// <summary>
    /// Extension methods for NavTrackerApiClient.
    /// </summary>
    public static partial class NavTrackerApiClientExtensions
    {

        /// <summary>
        /// Wraps a call with no result so that failures come back as a status instead of an
        /// exception. Success carries no data; any other exception type becomes Unknown with its
        /// message.
        /// </summary>
        public static ApiResponseWrapper<object> ApiCall(this INavTrackerApiClient client, Action<INavTrackerApiClient> serverCall)
        {
            try
            {
                // Any exception from the call, including one raised by the blocking wrappers
                // below, is caught by the handlers that follow.
                serverCall(client);
                return new ApiResponseWrapper<object>()
                {
                    Status = ApiResponseStatusEnum.Success
                };
            }
            catch (HttpOperationException httpOperationException)
            {
                return HandleHttpOperationException<object>(httpOperationException);
            }
            catch (Exception exception)
            {
                return new ApiResponseWrapper<object>()
                {
                    Status = ApiResponseStatusEnum.Unknown, 
                    Message = exception.Message
                };
            }
        }

        /// <summary>
        /// Same as the overload above but keeps the call's return value in Data. Data is set only
        /// on Success; every failure path leaves it at its default.
        /// </summary>
        public static ApiResponseWrapper<T> ApiCall<T>(this INavTrackerApiClient client, Func<INavTrackerApiClient, T> serverCall)
        {
            try
            {
                // A null result from the server is still reported as Success with null Data.
                var data = serverCall(client);
                return new ApiResponseWrapper<T>()
                {
                    Status = ApiResponseStatusEnum.Success,
                    Data = data
                };
            }
            catch (HttpOperationException httpOperationException)
            {
               return HandleHttpOperationException<T>(httpOperationException);
            }
            catch (Exception exception)
            {
                return new ApiResponseWrapper<T>()
                {
                    Status = ApiResponseStatusEnum.Unknown,
                    Message = exception.Message
                };
            }
        }

        /// <summary>
        /// Turns a failed HTTP call into a status result. Only the listed status codes get their
        /// own status; any other code, or a missing response, falls through to Unknown with a fixed
        /// message.
        /// </summary>
        private static ApiResponseWrapper<T> HandleHttpOperationException<T>(HttpOperationException httpOperationException)
        {
            // Response can be null when the request failed before any reply arrived, which leaves
            // statusCode without a value and goes straight to the Unknown result.
            var statusCode = httpOperationException.Response?.StatusCode;
            if (statusCode.HasValue)
            {
                switch (statusCode.Value)
                {
                    // 402 is deliberately not given its own status; the break leaves the switch
                    // and it is reported as Unknown with "Unexpected error".
                    case HttpStatusCode.PaymentRequired:
                        break;
                    case HttpStatusCode.BadRequest:
                        // For 400 the raw response body is passed through as the message so the
                        // caller can show the server's validation text.
                        return new ApiResponseWrapper<T>()
                        {
                            Message = httpOperationException.Response.Content,
                            Status = ApiResponseStatusEnum.BadRequest
                        };
                    case HttpStatusCode.Unauthorized:
                        return new ApiResponseWrapper<T>() { Status = ApiResponseStatusEnum.Unauthorized };
                    // A 204 surfaced as an exception is reported as Empty rather than as an error,
                    // so callers can tell "no data" apart from a failure.
                    case HttpStatusCode.NoContent:
                        return new ApiResponseWrapper<T>() { Status = ApiResponseStatusEnum.Empty };
                    case HttpStatusCode.Forbidden:
                        // A 403 body that is a JSON-encoded string loses its quotes and escapes
                        // before it becomes the message; any other body is the message as it is.
                        // An empty or null body leaves Message null.
                        var content = httpOperationException.Response.Content;
                        return new ApiResponseWrapper<T>()
                               {
                                   Status = ApiResponseStatusEnum.Forbidden,
                                   Message = string.IsNullOrEmpty(content) ? null : content.StartsWith("\"") ? JsonConvert.DeserializeObject<string>(content) : content
                               };
                    case HttpStatusCode.InternalServerError:
                        return new ApiResponseWrapper<T>() { Status = ApiResponseStatusEnum.ServerError };
                }
            }

            return new ApiResponseWrapper<T>()
            {
                Status = ApiResponseStatusEnum.Unknown,
                Message = "Unexpected error"
            };
        }
        /// <summary>
        /// Obtains data for Targets taking Vessel identifier and optional Timespan
        ///             interval. Returns list of targets.
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='vesselId'>
        /// </param>
        /// <param name='fromParameter'>
        /// </param>
        /// <param name='to'>
        /// </param>
        public static IList<TargetViewModel> GetAllTargetsByVessel(this INavTrackerApiClient operations, int vesselId, System.DateTime? fromParameter = default(System.DateTime?), System.DateTime? to = default(System.DateTime?))
        {
            // Runs the async call on the default thread pool scheduler and blocks for the result,
            // so the awaited continuations never need the calling thread; this keeps a blocking
            // call from the WPF UI thread from deadlocking on its own synchronization context.
            // GetAwaiter().GetResult() rethrows the original exception rather than an
            // AggregateException, so ApiCall can still catch HttpOperationException directly.
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetAllTargetsByVesselAsync(vesselId, fromParameter, to), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Obtains data for Targets taking Vessel identifier and optional Timespan
        ///             interval. Returns list of targets.
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='vesselId'>
        /// </param>
        /// <param name='fromParameter'>
        /// </param>
        /// <param name='to'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IList<TargetViewModel>> GetAllTargetsByVesselAsync(this INavTrackerApiClient operations, int vesselId, System.DateTime? fromParameter = default(System.DateTime?), System.DateTime? to = default(System.DateTime?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Disposing the result releases the HTTP response; the deserialized body is already in
            // memory, so returning it from inside the using block is fine.
            using (var _result = await operations.GetAllTargetsByVesselWithHttpMessagesAsync(vesselId, fromParameter, to, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Obtains latest track of specific target for given period of time
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='vesselId'>
        /// </param>
        /// <param name='mmsi'>
        /// </param>
        /// <param name='fromParameter'>
        /// </param>
        /// <param name='to'>
        /// </param>
        public static IList<TrackPoint> GetTargetTrack(this INavTrackerApiClient operations, int vesselId, int mmsi, System.DateTime? fromParameter = default(System.DateTime?), System.DateTime? to = default(System.DateTime?))
        {
            // fromParameter and to are optional; when null they are passed as null, so the time
            // window is whatever the server applies by default.
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetTargetTrackAsync(vesselId, mmsi, fromParameter, to), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Obtains latest track of specific target for given period of time
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='vesselId'>
        /// </param>
        /// <param name='mmsi'>
        /// </param>
        /// <param name='fromParameter'>
        /// </param>
        /// <param name='to'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IList<TrackPoint>> GetTargetTrackAsync(this INavTrackerApiClient operations, int vesselId, int mmsi, System.DateTime? fromParameter = default(System.DateTime?), System.DateTime? to = default(System.DateTime?), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetTargetTrackWithHttpMessagesAsync(vesselId, mmsi, fromParameter, to, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Gets data for all targets which is allowed for the requestor
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static IList<TargetViewModel> GetAllTargets(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetAllTargetsAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets data for all targets which is allowed for the requestor
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IList<TargetViewModel>> GetAllTargetsAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetAllTargetsWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Account login
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='body'>
        /// </param>
        public static TokenResponse GetToken(this INavTrackerApiClient operations, TokenRequest body = default(TokenRequest))
        {
            // The token request body is optional; when omitted, null is passed through to the
            // server call.
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetTokenAsync(body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Account login
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='body'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<TokenResponse> GetTokenAsync(this INavTrackerApiClient operations, TokenRequest body = default(TokenRequest), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetTokenWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Gets all countries
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static IList<CountryInformationViewModel> GetCountries(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetCountriesAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets all countries
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IList<CountryInformationViewModel>> GetCountriesAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetCountriesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Returns all customers
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static IList<CustomerViewModel> GetCustomers(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetCustomersAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns all customers
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IList<CustomerViewModel>> GetCustomersAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetCustomersWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Returns logo for given customer
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='customerId'>
        /// </param>
        /// <param name='isMiniLogoRequested'>
        /// </param>
        public static Stream GetCustomerLogo(this INavTrackerApiClient operations, int customerId, bool? isMiniLogoRequested = true)
        {
            // Logo size defaults to the small version; pass false to ask for the full-size logo.
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetCustomerLogoAsync(customerId, isMiniLogoRequested), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns logo for given customer
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='customerId'>
        /// </param>
        /// <param name='isMiniLogoRequested'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<Stream> GetCustomerLogoAsync(this INavTrackerApiClient operations, int customerId, bool? isMiniLogoRequested = true, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The HTTP response is disposed when the using block ends, so the logo is copied into
            // a MemoryStream that outlives it. The caller owns the returned stream and should
            // dispose it.
            Stream stream = new MemoryStream();
            using (var _result = await operations.GetCustomerLogoWithHttpMessagesAsync(customerId, isMiniLogoRequested, null, cancellationToken).ConfigureAwait(false))
            {
                // Reads the whole logo into memory before returning, so a large image is held in
                // full by the returned stream.
                await _result.Body.CopyToAsync(stream);
            }

            // Rewinds after the copy; without this the caller would read from the end and get zero
            // bytes.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// Returns list of all available data layers information
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        public static IList<DataLayerInfoViewModel> GetDataLayers(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetDataLayersAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns list of all available data layers information
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IList<DataLayerInfoViewModel>> GetDataLayersAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetDataLayersWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Returns list of data objects applicable for specific layer
        ///             requested
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='layerId'>
        /// </param>
        public static IList<DataLayerObjectInfoViewModel> GetLayerDataObjects(this INavTrackerApiClient operations, int layerId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetLayerDataObjectsAsync(layerId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns list of data objects applicable for specific layer
        ///             requested
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='layerId'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<IList<DataLayerObjectInfoViewModel>> GetLayerDataObjectsAsync(this INavTrackerApiClient operations, int layerId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetLayerDataObjectsWithHttpMessagesAsync(layerId, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Creates a data object for given layer
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='layerId'>
        /// </param>
        /// <param name='body'>
        /// </param>
        public static DataLayerObjectInfoViewModel CreateLayerDataObject(this INavTrackerApiClient operations, int layerId, DataLayerObjectInfoViewModel body = default(DataLayerObjectInfoViewModel))
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).CreateLayerDataObjectAsync(layerId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Creates a data object for given layer
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='layerId'>
        /// </param>
        /// <param name='body'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<DataLayerObjectInfoViewModel> CreateLayerDataObjectAsync(this INavTrackerApiClient operations, int layerId, DataLayerObjectInfoViewModel body = default(DataLayerObjectInfoViewModel), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.CreateLayerDataObjectWithHttpMessagesAsync(layerId, body, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Returns data related to given object of DataLayer
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='objectId'>
        /// </param>
        public static DataLayerObjectInfoViewModel GetLayerDataObject(this INavTrackerApiClient operations, int objectId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetLayerDataObjectAsync(objectId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns data related to given object of DataLayer
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='objectId'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<DataLayerObjectInfoViewModel> GetLayerDataObjectAsync(this INavTrackerApiClient operations, int objectId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetLayerDataObjectWithHttpMessagesAsync(objectId, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Updates given data object
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='objectId'>
        /// </param>
        /// <param name='body'>
        /// </param>
        public static DataLayerObjectInfoViewModel UpdateLayerDataObject(this INavTrackerApiClient operations, int objectId, DataLayerObjectInfoViewModel body = default(DataLayerObjectInfoViewModel))
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateLayerDataObjectAsync(objectId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Updates given data object
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='objectId'>
        /// </param>
        /// <param name='body'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<DataLayerObjectInfoViewModel> UpdateLayerDataObjectAsync(this INavTrackerApiClient operations, int objectId, DataLayerObjectInfoViewModel body = default(DataLayerObjectInfoViewModel), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.UpdateLayerDataObjectWithHttpMessagesAsync(objectId, body, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Deletes given data object
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='objectId'>
        /// </param>
        public static void DeleteLayerDataObject(this INavTrackerApiClient operations, int objectId)
        {
            // Blocks like the other wrappers but has no value to return; the call is made only for
            // its effect and any failure is rethrown.
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).DeleteLayerDataObjectAsync(objectId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Deletes given data object
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='objectId'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async System.Threading.Tasks.Task DeleteLayerDataObjectAsync(this INavTrackerApiClient operations, int objectId, CancellationToken cancellationToken = default(CancellationToken))
        {
            // No response body is read, so there is no result to dispose or return; an error
            // status surfaces only as the exception thrown by the call.
            await operations.DeleteLayerDataObjectWithHttpMessagesAsync(objectId, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all applicable CRUD operations for given Data object
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='objectId'>
        /// </param>
        public static PermissionsOnDataObject GetLayerDataObjectPermissions(this INavTrackerApiClient operations, int objectId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetLayerDataObjectPermissionsAsync(objectId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets all applicable CRUD operations for given Data object
        /// </summary>
        /// <param='operations'>
        /// The operations group for this extension method.
        /// </param>
        /// <param name='objectId'>
        /// </param>
        /// <param name='cancellationToken'>
        /// The cancellation token.
        /// </param>
        public static async Task<PermissionsOnDataObject> GetLayerDataObjectPermissionsAsync(this INavTrackerApiClient operations, int objectId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetLayerDataObjectPermissionsWithHttpMessagesAsync(objectId, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

    }
}
