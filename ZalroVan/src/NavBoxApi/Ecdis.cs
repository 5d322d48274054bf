/*
 * Implements the Ecdis operation group by mapping each method to one HttpOperations call. The
 * method picks the verb and path; a model argument (the route bytes or a
 * NavBoxServiceHostingConnectedECDIS) becomes the JSON body, and string arguments become named
 * query parameters. Typed answers are deserialized by SendAsync<T>, while the stored route comes
 * back as an open stream from SendForStreamAsync. The only state is the client given at
 * construction.
 */
using Microsoft.Rest;
using NavBoxApi.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace NavBoxApi
{
    /// <summary>
    /// Ecdis operations: the ECDISes connected to the NavBox and the routes stored on it. Each
    /// operation is sent as api/Ecdis/{operation}: see HttpOperations.
    /// </summary>
    public partial class Ecdis : IServiceOperations<NavBoxInternalApiClient>, IEcdis
    {
        public Ecdis(NavBoxInternalApiClient client)
        {
            // A null client fails here rather than at the first request, where HttpOperations
            // would dereference it.
            Client = client ?? throw new ArgumentNullException("client");
        }

        /// <summary>
        /// Gets a reference to the NavBoxInternalApiClient
        /// </summary>
        public NavBoxInternalApiClient Client { get; private set; }

        public Task<HttpOperationResponse<object>> RegisterConnectedECDISWithHttpMessagesAsync(string ecdismodel = default(string), string ecdisname = default(string), string parametersaddress = default(string), string parameterssecurityAddress = default(string), string parametersaccessCode = default(string), string parametersserial = default(string), string parametersrouteFormat = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // All seven arguments go in the query, the nested ones under dotted names such as
            // parameters.address. Any argument left null is dropped from the URL, so with only
            // ecdismodel and ecdisname set, the query holds just those two. The answer is read as
            // an untyped object.
            return HttpOperations.SendAsync<object>(Client, "POST", "api/Ecdis/RegisterConnectedECDIS", null, customHeaders, cancellationToken, ("ecdismodel", ecdismodel), ("ecdisname", ecdisname), ("parameters.address", parametersaddress), ("parameters.securityAddress", parameterssecurityAddress), ("parameters.accessCode", parametersaccessCode), ("parameters.serial", parametersserial), ("parameters.routeFormat", parametersrouteFormat));
        }

        public Task<HttpOperationResponse<IList<NavBoxServiceHostingRouteInfo>>> ListRoutesOnNavBoxWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // GET with no body; the JSON list becomes an IList<NavBoxServiceHostingRouteInfo>.
            return HttpOperations.SendAsync<IList<NavBoxServiceHostingRouteInfo>>(Client, "GET", "api/Ecdis/ListRoutesOnNavBox", null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<object>> SaveRouteToNavBoxWithHttpMessagesAsync(string routeName, string format, byte[] data, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The route bytes are the body and pass through the JSON serializer, so they travel as
            // a base64 JSON string rather than raw bytes. routeName and format go in the query.
            return HttpOperations.SendAsync<object>(Client, "POST", "api/Ecdis/SaveRouteToNavBox", data, customHeaders, cancellationToken, ("routeName", routeName), ("format", format));
        }

        public Task<HttpOperationResponse<Stream>> LoadRouteFromNavBoxWithHttpMessagesAsync(string routeName, string format, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The caller must dispose the returned response, which releases the stream and the
            // HTTP response under it.
            return HttpOperations.SendForStreamAsync(Client, "GET", "api/Ecdis/LoadRouteFromNavBox", customHeaders, cancellationToken, ("routeName", routeName), ("format", format));
        }

        public Task<HttpOperationResponse<IList<string>>> GetSupportedRouteFormatsOnNavBoxWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<string>>(Client, "GET", "api/Ecdis/GetSupportedRouteFormatsOnNavBox", null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<NavBoxServiceHostingConnectedECDIS>>> GetListOfConnectedECDISesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return HttpOperations.SendAsync<IList<NavBoxServiceHostingConnectedECDIS>>(Client, "GET", "api/Ecdis/GetListOfConnectedECDISes", null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<object>> GetRouteFromECDISWithHttpMessagesAsync(NavBoxServiceHostingConnectedECDIS ecdis, string routeName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // POST with the ECDIS description as the JSON body and routeName in the query; the
            // answer is untyped.
            return HttpOperations.SendAsync<object>(Client, "POST", "api/Ecdis/GetRouteFromECDIS", ecdis, customHeaders, cancellationToken, ("routeName", routeName));
        }

        public Task<HttpOperationResponse<object>> SendRouteToECDISWithHttpMessagesAsync(NavBoxServiceHostingConnectedECDIS ecdis, string routeName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same request shape as GetRouteFromECDIS, differing only in the path.
            return HttpOperations.SendAsync<object>(Client, "POST", "api/Ecdis/SendRouteToECDIS", ecdis, customHeaders, cancellationToken, ("routeName", routeName));
        }

        public Task<HttpOperationResponse<IList<NavBoxServiceHostingRouteInfo>>> ListRoutesOnECDISWithHttpMessagesAsync(string ecdismodel = default(string), string ecdisname = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Picks the ECDIS by model and name in the query, unlike the route transfers, which
            // send the whole ECDIS object. A null filter is left out of the URL.
            return HttpOperations.SendAsync<IList<NavBoxServiceHostingRouteInfo>>(Client, "GET", "api/Ecdis/ListRoutesOnECDIS", null, customHeaders, cancellationToken, ("ecdismodel", ecdismodel), ("ecdisname", ecdisname));
        }
    }
}
