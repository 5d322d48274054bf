namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// The list of names for product order properties from ExtraData.
    /// </summary>
    internal enum ProductInOrderPropertyNamesEnum
    {
        /// <summary>
        /// Member names serve as the ExtraData keys for ordered products, so renaming one changes
        /// the key it looks up.
        /// </summary>
        Amount,
        OrderingPeriodInMonth,
        OrderingQuantity
    }
}
