using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.UI.Models.ProductsSubscriptions
{
    /// <summary>
    /// A product of a subscription service with its catalog product, as listed and drawn.
    /// </summary>
    internal class ProductForSubscriptionView : ProductInfoViewModel
    {
        public ProductForSubscriptionView(ProductForSubscription productForSubscription)
            : base(productForSubscription)
        {
            ProductForSubscription = productForSubscription;
        }

        public ProductForSubscription ProductForSubscription { get; private set; }
    }
}
