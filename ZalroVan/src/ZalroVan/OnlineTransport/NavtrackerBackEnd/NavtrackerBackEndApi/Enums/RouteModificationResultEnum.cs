namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Route modification outcome; Unknown at 0 marks a client-side failure, separate from the
    /// server results starting at 1.
    /// </summary>
    public enum RouteModificationResultEnum
    {
        /// <summary>
        /// Result is unknown (some error is happened on client side)
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Route was successfully modified
        /// </summary>
        Success = 1,

        /// <summary>
        /// Route was not modified because of inccorect format of input parameters
        /// </summary>
        InvalidFormat = 2,

        /// <summary>
        /// Route was not modified because of some problems
        /// on server side.
        /// 
        /// Please repeat your request.
        /// </summary>
        InternalError = 3,

        /// <summary>
        /// Value 4, next after InternalError.
        /// </summary>
        NotFound = 4
    }
}
