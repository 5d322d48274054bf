using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models;

namespace ZalroVan.BL.Ordering
{
    /// <summary>
    /// The cart that products chosen on the map, from a basket file, from the catalog or for
    /// renewal start: empty and for no route; each product brings its group and type along.
    /// </summary>
    internal class NewOrderSubModel : OrderSubModel
    {
        public override InitializationResult Initialize()
        {
            Products = new List<GroupOnRouteViewModel>();
            return new InitializationResult(true, string.Empty);
        }
    }
}
