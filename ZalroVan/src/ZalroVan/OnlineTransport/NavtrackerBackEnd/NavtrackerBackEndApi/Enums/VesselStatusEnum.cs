namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Vessel states; Unknown is -1, so the default 0 reads as Inactive, not Unknown.
    /// </summary>
    public enum VesselStatusEnum
    {
        Unknown = -1,
        Inactive = 0,
        Active = 1,
        Demo = 2,
        Internal = 3,

        /// <summary>
        /// All vessels by new sales has pending status:
        ///     after creation new vessel has Pending status;
        ///     when a new license of NavTracker is created the Pending status changes on Active.
        ///     vessels with Pending status available in NavTracker in web access mode only.
        /// </summary>
        Pending = 4,
        /// <summary>
        /// Values continue after Pending, from 5 to 7.
        /// </summary>
        TrackingOnly = 5,
        Simulation = 6,
        Development = 7
    }
}
