using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    #region Request classes

    /// <summary>
    /// The get products request base.
    /// </summary>
    public class GetProductsRequestBase
    {
        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="GetProductsRequestBase" /> class.
        /// </summary>
        public GetProductsRequestBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetProductsRequestBase" /> class.
        /// </summary>
        /// <param name="request"> The request. </param>
        public GetProductsRequestBase(object request = default(object))
        {
            // Both constructors take no required argument, so a call with no arguments binds to
            // the parameterless one; this one runs only when a request object is passed
            // explicitly.
            Request = request;
            RequestType = request?.GetType().Name;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the Request.
        /// </summary>
        /// <value> The Request. </value>
        [JsonProperty(PropertyName = "request")]
        public object Request { get; set; }

        /// <summary>
        /// The class name of Request, which tells the server what kind of request it holds.
        /// </summary>
        [JsonProperty(PropertyName = "requestType")]
        public string RequestType { get; set; }

        #endregion
    }

    #endregion
}
