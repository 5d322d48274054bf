namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// ENC subscription kinds numbered 0 to 4 by declaration order; None is 0, so an unset value
    /// means no subscription.
    /// </summary>
    public enum EncSubscriptionType
    {
        /// <summary>
        /// Subscription absent.
        /// </summary>
        None,

        /// <summary>
        /// ENC subscription on different terms (Global and Regional)
        /// </summary>
        PreferPays,

        /// <summary>
        /// ENC standard subscription
        /// </summary>
        PreferStandardSubscription,

        /// <summary>
        /// ENC subscription "Pays only"
        /// </summary>
        PaysOnly,

        /// <summary>
        /// ENC subscription "Standard subscription only"
        /// </summary>
        StandardSubscriptionOnly
    }
}
