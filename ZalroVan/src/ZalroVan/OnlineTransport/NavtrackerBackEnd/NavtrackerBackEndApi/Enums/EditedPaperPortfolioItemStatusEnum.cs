namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Paper portfolio item status; the numbers match the portal EditedPaperPortfolioItemStatus,
    /// including Removed at -1 below the default Unknown.
    /// </summary>
    public enum EditedPaperPortfolioItemStatusEnum
    {
        /// <summary>
        /// Paper charts was removed
        /// </summary>
        Removed = -1,

        /// <summary>
        /// User did not set any statuses yet
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Paper chart was ordered
        /// </summary>
        Ordered = 1,

        /// <summary>
        /// Paper chart was orderer and than confirmed as shipped
        /// </summary>
        Shipped = 2,

        /// <summary>
        /// Paper chart was again added to portfolio
        /// </summary>
        Active = 3,

        /// <summary>
        /// Same value as the portal's Passive, which keeps the two enums convertible by number.
        /// </summary>
        Passive = 4
    }
}
