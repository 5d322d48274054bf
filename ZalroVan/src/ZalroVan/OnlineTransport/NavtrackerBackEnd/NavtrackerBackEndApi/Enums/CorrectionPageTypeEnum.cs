namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Kinds of correction pages, numbered 0 to 2 by declaration order, so inserting a member
    /// shifts every later value.
    /// </summary>
    public enum CorrectionPageTypeEnum
    {
        /// <summary>
        /// Page with correction.
        /// </summary>
        Correction,

        /// <summary>
        /// Page with tracing.
        /// </summary>
        Tracing,

        /// <summary>
        /// Page with blocking.
        /// </summary>
        Block
    }
}
