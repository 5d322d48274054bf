namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Correction kinds numbered 0 to 4 by declaration order; these numbers match the portal
    /// CorrectionType values, so keep the order in step with it.
    /// </summary>
    public enum CorrectionTypeEnum
    {
        /// <summary>
        /// Update.
        /// </summary>
        Update,

        /// <summary>
        /// Temporary correction.
        /// </summary>
        Temporary,

        /// <summary>
        /// Preliminary correction.
        /// </summary>
        Preliminary,

        /// <summary>
        /// Temporary and preliminary correction.
        /// </summary>
        TemporaryOrPreliminary,

        /// <summary>
        /// Miscellaneous.
        /// </summary>
        Miscellaneous
    }
}
