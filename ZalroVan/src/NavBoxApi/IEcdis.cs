/*
 * Declares the Ecdis operation group, which Ecdis implements by sending each call through
 * HttpOperations. Each WithHttpMessages method gives callers the full HTTP response along with the
 * deserialized Body.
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
    /// Ecdis operations: the ECDISes connected to the NavBox and the routes stored on it.
    /// </summary>
    public partial interface IEcdis
    {
        /// <summary>
        /// Every parameter is optional; in Ecdis, a null one is left out of the request rather than
        /// sent empty.
        /// </summary>
        Task<HttpOperationResponse<object>> RegisterConnectedECDISWithHttpMessagesAsync(string ecdismodel = default(string), string ecdisname = default(string), string parametersaddress = default(string), string parameterssecurityAddress = default(string), string parametersaccessCode = default(string), string parametersserial = default(string), string parametersrouteFormat = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Lists routes stored on the NavBox, using the same item type as ListRoutesOnECDIS.
        /// </summary>
        Task<HttpOperationResponse<IList<NavBoxServiceHostingRouteInfo>>> ListRoutesOnNavBoxWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The route content is passed whole as a byte array, not streamed.
        /// </summary>
        Task<HttpOperationResponse<object>> SaveRouteToNavBoxWithHttpMessagesAsync(string routeName, string format, byte[] data, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The Body is an open Stream; dispose the response when done with it.
        /// </summary>
        Task<HttpOperationResponse<Stream>> LoadRouteFromNavBoxWithHttpMessagesAsync(string routeName, string format, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<string>>> GetSupportedRouteFormatsOnNavBoxWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        Task<HttpOperationResponse<IList<NavBoxServiceHostingConnectedECDIS>>> GetListOfConnectedECDISesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The ECDIS is passed as a whole object, the same type that GetListOfConnectedECDISes
        /// returns.
        /// </summary>
        Task<HttpOperationResponse<object>> GetRouteFromECDISWithHttpMessagesAsync(NavBoxServiceHostingConnectedECDIS ecdis, string routeName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Mirrors GetRouteFromECDIS with the same arguments; both answer with an untyped object.
        /// </summary>
        Task<HttpOperationResponse<object>> SendRouteToECDISWithHttpMessagesAsync(NavBoxServiceHostingConnectedECDIS ecdis, string routeName, Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Names the ECDIS by model and name strings instead of the object that the route transfers
        /// take.
        /// </summary>
        Task<HttpOperationResponse<IList<NavBoxServiceHostingRouteInfo>>> ListRoutesOnECDISWithHttpMessagesAsync(string ecdismodel = default(string), string ecdisname = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }
}
