using Microsoft.Rest;
using NavBoxApi;
using NavBoxApi.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Extension methods for Ecdis.
    /// </summary>
    public static class EcdisExtensions
    {
            /// <summary>
            /// Calling this method registers connected ECDIS with Velsarix.Tracker Service module.
            /// This method connects (and subscribes) to an external ECDIS. Once connected, Velsarix.Tracker Service will represent that ECDIS as a "channel" 
            /// on which it publishes notifications via the Publish method.
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// When you call this method an object representing channel should be returned, but that type is not yet defined in our software.
            ///  We return a typeless object which can be consumed by other methods, but is not directly addressable yet. Not calling this method before
            /// trying to communicate with the ECDIS will lead to errors in those calls.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='ecdismodel'>
            /// The model or Type of the ECDIS
            /// </param>
            /// <param name='ecdisname'>
            /// The mnemonic, or descriptive name, of the ECDIS
            /// </param>
            /// <param name='parametersaddress'>
            /// The address of the ECDIS
            /// </param>
            /// <param name='parameterssecurityAddress'>
            /// The security address of the ECDIS if defined
            /// </param>
            /// <param name='parametersaccessCode'>
            /// The access code of the ECDIS, if defined
            /// </param>
            /// <param name='parametersserial'>
            /// The device serial number of the ECDIS if defined
            /// </param>
            /// <param name='parametersrouteFormat'>
            /// The format for route exchange to/from ECDIS
            /// </param>
            public static object RegisterConnectedECDIS(this IEcdis operations, string ecdismodel = default(string), string ecdisname = default(string), string parametersaddress = default(string), string parameterssecurityAddress = default(string), string parametersaccessCode = default(string), string parametersserial = default(string), string parametersrouteFormat = default(string))
            {
                // GetAwaiter().GetResult() blocks the calling thread until the request completes.
                // Unlike Task.Result, it rethrows the original exception instead of wrapping it in
                // an AggregateException. The async version uses ConfigureAwait(false), so blocking
                // on a thread with a synchronization context does not deadlock waiting for a
                // continuation to return to that thread.
                return operations.RegisterConnectedECDISAsync(ecdismodel, ecdisname, parametersaddress, parameterssecurityAddress, parametersaccessCode, parametersserial, parametersrouteFormat).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Calling this method registers connected ECDIS with Velsarix.Tracker Service module.
            /// This method connects (and subscribes) to an external ECDIS. Once connected, Velsarix.Tracker Service will represent that ECDIS as a "channel" 
            /// on which it publishes notifications via the Publish method.
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// When you call this method an object representing channel should be returned, but that type is not yet defined in our software.
            ///  We return a typeless object which can be consumed by other methods, but is not directly addressable yet. Not calling this method before
            /// trying to communicate with the ECDIS will lead to errors in those calls.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='ecdismodel'>
            /// The model or Type of the ECDIS
            /// </param>
            /// <param name='ecdisname'>
            /// The mnemonic, or descriptive name, of the ECDIS
            /// </param>
            /// <param name='parametersaddress'>
            /// The address of the ECDIS
            /// </param>
            /// <param name='parameterssecurityAddress'>
            /// The security address of the ECDIS if defined
            /// </param>
            /// <param name='parametersaccessCode'>
            /// The access code of the ECDIS, if defined
            /// </param>
            /// <param name='parametersserial'>
            /// The device serial number of the ECDIS if defined
            /// </param>
            /// <param name='parametersrouteFormat'>
            /// The format for route exchange to/from ECDIS
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<object> RegisterConnectedECDISAsync(this IEcdis operations, string ecdismodel = default(string), string ecdisname = default(string), string parametersaddress = default(string), string parameterssecurityAddress = default(string), string parametersaccessCode = default(string), string parametersserial = default(string), string parametersrouteFormat = default(string), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The null argument means no custom request headers. Disposing the wrapper
                // response once Body is taken is fine here because the body has already been
                // deserialized into an object that does not depend on the open response.
                using (var _result = await operations.RegisterConnectedECDISWithHttpMessagesAsync(ecdismodel, ecdisname, parametersaddress, parameterssecurityAddress, parametersaccessCode, parametersserial, parametersrouteFormat, null, cancellationToken).ConfigureAwait(false))
                {
                    // The result is typed as object because no channel type is declared. Its
                    // runtime shape is whatever the deserializer produced, so callers must not
                    // cast it to a specific model type.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Requests the list of routes stored on the NavBox.
            /// This method returns an (ordered) list of routes stored on the NavBox.
            /// Routes are objects representing a planned track across water which is visually overlaid
            /// on a nautical chart.
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// The list returned will (in the future) contain a mixture of extensive routes (route path with waypoints) and route stubs
            /// only containing a name and not the rest of the route information.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<NavBoxServiceHostingRouteInfo> ListRoutesOnNavBox(this IEcdis operations)
            {
                // This blocks until the list arrives and rethrows the original exception on
                // failure, the same as the other synchronous wrappers in this class.
                return operations.ListRoutesOnNavBoxAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Requests the list of routes stored on the NavBox.
            /// This method returns an (ordered) list of routes stored on the NavBox.
            /// Routes are objects representing a planned track across water which is visually overlaid
            /// on a nautical chart.
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// The list returned will (in the future) contain a mixture of extensive routes (route path with waypoints) and route stubs
            /// only containing a name and not the rest of the route information.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<NavBoxServiceHostingRouteInfo>> ListRoutesOnNavBoxAsync(this IEcdis operations, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // Passing null means no custom headers are sent. The using block disposes the HTTP
                // response once the deserialized list has been taken from Body.
                using (var _result = await operations.ListRoutesOnNavBoxWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is whatever the service returned after deserialization. It may be null
                    // if the response carried no content, so callers should not assume a non-null
                    // list.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Saves a route to permanent storage at the indicated nodeId on the NavBox.
            /// This method requests saving a retrieved route from the ECDIS to the NavBox
            /// which should implement active or possibly transactional storage of the
            /// database for other methods to operate on.
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// The route will be stored in the known directory on the device. The format
            /// of the routeContent will be defined in the NavBox specification.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeName'>
            /// The name of the planned route to store on NavBox
            /// </param>
            /// <param name='format'>
            /// The format of the route data serialized in the message body.
            /// </param>
            public static object SaveRouteToNavBox(this IEcdis operations, string routeName, string format, byte[] data)
            {
                // The data array is passed through unchanged as the route payload. Its meaning
                // depends on the format argument, which must name one of the formats the box
                // reports as supported.
                return operations.SaveRouteToNavBoxAsync(routeName, format, data).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Saves a route to permanent storage at the indicated nodeId on the NavBox.
            /// This method requests saving a retrieved route from the ECDIS to the NavBox
            /// which should implement active or possibly transactional storage of the
            /// database for other methods to operate on.
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// The route will be stored in the known directory on the device. The format
            /// of the routeContent will be defined in the NavBox specification.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeName'>
            /// The name of the planned route to store on NavBox
            /// </param>
            /// <param name='format'>
            /// The format of the route data serialized in the message body.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<object> SaveRouteToNavBoxAsync(this IEcdis operations, string routeName, string format, byte[] data, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // routeName, format and data are handed to the HTTP layer in that order, with null
                // for custom headers. The response is disposed after Body is read because the
                // returned object no longer needs the connection.
                using (var _result = await operations.SaveRouteToNavBoxWithHttpMessagesAsync(routeName, format, data, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Loads a route from the NavBox and returns it.
            /// This method requests a route in a given format from the NavBox which should
            /// implement active or possibly transactional storage of the database or other storage
            /// for other methods to operate on. The route will be returned in the response body in the indicated
            /// format.
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeName'>
            /// The name of the planned route to retrieve from the NavBox NavBox
            /// </param>
            /// <param name='format'>
            /// Requested format of to output the body of the NavBox with
            /// </param>
            public static System.IO.Stream LoadRouteFromNavBox(this IEcdis operations, string routeName, string format)
            {
                // The caller owns the returned stream and must dispose it. Because this wrapper
                // blocks, the method returns as soon as the headers arrive, but the body may still
                // be streaming.
                return operations.LoadRouteFromNavBoxAsync(routeName, format).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Loads a route from the NavBox and returns it.
            /// This method requests a route in a given format from the NavBox which should
            /// implement active or possibly transactional storage of the database or other storage
            /// for other methods to operate on. The route will be returned in the response body in the indicated
            /// format.
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='routeName'>
            /// The name of the planned route to retrieve from the NavBox NavBox
            /// </param>
            /// <param name='format'>
            /// Requested format of to output the body of the NavBox with
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<System.IO.Stream> LoadRouteFromNavBoxAsync(this IEcdis operations, string routeName, string format, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The response is deliberately not wrapped in a using block, unlike the other
                // calls here. Disposing the HTTP response would close the returned stream before
                // the caller could read the route. Only the request is disposed, so ownership of
                // the body stream, and of the response behind it, passes to the caller, who must
                // dispose the stream when finished.
                var _result = await operations.LoadRouteFromNavBoxWithHttpMessagesAsync(routeName, format, null, cancellationToken).ConfigureAwait(false);
                // Disposing the request releases its content and headers early. The response stays
                // open because the stream returned next still reads from it.
                _result.Request.Dispose();
                // The stream is read lazily from the network, so read errors can surface after
                // this method has returned. They appear as exceptions from the stream itself, not
                // from this call.
                return _result.Body;
            }

            /// <summary>
            /// Requests the list of route formats the NavBox supports for exchange or serialization of routes
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<string> GetSupportedRouteFormatsOnNavBox(this IEcdis operations)
            {
                // This blocks the calling thread until the format list arrives. Use the returned
                // names as the format argument when saving or loading routes.
                return operations.GetSupportedRouteFormatsOnNavBoxAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Requests the list of route formats the NavBox supports for exchange or serialization of routes
            /// </summary>
            /// <remarks>
            /// Calling this method requires an active Velsarix license, which will be checked.
            /// If there is no available Velsarix license, this method will raise an exception.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<string>> GetSupportedRouteFormatsOnNavBoxAsync(this IEcdis operations, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The response is disposed after the list is taken, because the deserialized list
                // does not depend on the open connection.
                using (var _result = await operations.GetSupportedRouteFormatsOnNavBoxWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Retrieves a list of the ECDIS channels that have been defined on the NavBox
            /// </summary>
            /// <remarks>
            /// The ECDIS channels are ECDIS typed objects which the NavBox has elected to make available to the caller. The
            /// caller can take a single ECDIS channel from this list and send a retrieve routes and send request back down 
            /// through the NavBox to access those capabilities in the ECDIS.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<NavBoxServiceHostingConnectedECDIS> GetListOfConnectedECDISes(this IEcdis operations)
            {
                // The entries returned are the ecdis arguments expected by GetRouteFromECDIS and
                // SendRouteToECDIS.
                return operations.GetListOfConnectedECDISesAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Retrieves a list of the ECDIS channels that have been defined on the NavBox
            /// </summary>
            /// <remarks>
            /// The ECDIS channels are ECDIS typed objects which the NavBox has elected to make available to the caller. The
            /// caller can take a single ECDIS channel from this list and send a retrieve routes and send request back down 
            /// through the NavBox to access those capabilities in the ECDIS.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<NavBoxServiceHostingConnectedECDIS>> GetListOfConnectedECDISesAsync(this IEcdis operations, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // No custom headers are sent. The response is disposed once Body has been read.
                using (var _result = await operations.GetListOfConnectedECDISesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='ecdis'>
            /// The proxy object of the ecdis gien by GetListOfConnectedECDISes
            /// </param>
            /// <param name='routeName'>
            /// The route name to return
            /// </param>
            public static object GetRouteFromECDIS(this IEcdis operations, NavBoxServiceHostingConnectedECDIS ecdis, string routeName)
            {
                // The ecdis argument should be an entry obtained from GetListOfConnectedECDISes
                // rather than one built by hand. The result is an untyped object.
                return operations.GetRouteFromECDISAsync(ecdis, routeName).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='ecdis'>
            /// The proxy object of the ecdis gien by GetListOfConnectedECDISes
            /// </param>
            /// <param name='routeName'>
            /// The route name to return
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<object> GetRouteFromECDISAsync(this IEcdis operations, NavBoxServiceHostingConnectedECDIS ecdis, string routeName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The whole ecdis object is passed to the HTTP layer to identify the target
                // system, along with the route name and null headers.
                using (var _result = await operations.GetRouteFromECDISWithHttpMessagesAsync(ecdis, routeName, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Host method to send a route to ECDIS
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='ecdis'>
            /// The proxy object for the ecdis - based on GetListOfConnectedECDISes
            /// </param>
            /// <param name='routeName'>
            /// The name of the route to send to ECDIS
            /// </param>
            public static object SendRouteToECDIS(this IEcdis operations, NavBoxServiceHostingConnectedECDIS ecdis, string routeName)
            {
                // This blocks until the box has handled the send request. The route is named, not
                // supplied, so routeName refers to a route the box already knows about.
                return operations.SendRouteToECDISAsync(ecdis, routeName).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Host method to send a route to ECDIS
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='ecdis'>
            /// The proxy object for the ecdis - based on GetListOfConnectedECDISes
            /// </param>
            /// <param name='routeName'>
            /// The name of the route to send to ECDIS
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<object> SendRouteToECDISAsync(this IEcdis operations, NavBoxServiceHostingConnectedECDIS ecdis, string routeName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The response is disposed after Body is taken. The returned object is untyped.
                using (var _result = await operations.SendRouteToECDISWithHttpMessagesAsync(ecdis, routeName, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='ecdismodel'>
            /// The model or Type of the ECDIS
            /// </param>
            /// <param name='ecdisname'>
            /// The mnemonic, or descriptive name, of the ECDIS
            /// </param>
            public static IList<NavBoxServiceHostingRouteInfo> ListRoutesOnECDIS(this IEcdis operations, string ecdismodel = default(string), string ecdisname = default(string))
            {
                // Both parameters default to null, and this wrapper passes them through unchanged
                // to the async call.
                return operations.ListRoutesOnECDISAsync(ecdismodel, ecdisname).GetAwaiter().GetResult();
            }

            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='ecdismodel'>
            /// The model or Type of the ECDIS
            /// </param>
            /// <param name='ecdisname'>
            /// The mnemonic, or descriptive name, of the ECDIS
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async System.Threading.Tasks.Task<IList<NavBoxServiceHostingRouteInfo>> ListRoutesOnECDISAsync(this IEcdis operations, string ecdismodel = default(string), string ecdisname = default(string), System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // ecdismodel and ecdisname are forwarded as given, with null custom headers. The
                // response is disposed after the list is read.
                using (var _result = await operations.ListRoutesOnECDISWithHttpMessagesAsync(ecdismodel, ecdisname, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
    }
}
