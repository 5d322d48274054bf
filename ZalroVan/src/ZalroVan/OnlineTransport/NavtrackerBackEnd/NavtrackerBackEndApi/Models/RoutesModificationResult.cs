namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Outcome of importing or updating routes: the ids of the routes that were stored and the
    /// server's messages for those that were not.
    /// </summary>
    public class RoutesModificationResult
    {
        public RoutesModificationResult(IList<int> routeIds, string errorMessage)
        {
            RouteIds = routeIds;
            ErrorMessage = errorMessage;
        }

        public IList<int> RouteIds { get; }

        /// <summary>
        /// Null or empty when every route was stored.
        /// </summary>
        public string ErrorMessage { get; }
    }
}
