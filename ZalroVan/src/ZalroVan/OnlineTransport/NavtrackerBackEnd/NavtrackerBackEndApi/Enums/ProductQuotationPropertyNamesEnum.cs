namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// The names of product quotation properties.
    /// </summary>
    internal enum ProductQuotationPropertyNamesEnum
    {
        /// <summary>
        /// Quotation property names; renaming a member changes the name it stands for.
        /// </summary>
        Price,
        Quantity
    }
}
