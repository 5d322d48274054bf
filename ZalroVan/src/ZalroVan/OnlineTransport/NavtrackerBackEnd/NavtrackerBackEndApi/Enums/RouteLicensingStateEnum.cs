namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Route licensing state; Unknown at 0 stays the default until a check sets one of the states
    /// from 1 to 3.
    /// </summary>
    public enum RouteLicensingStateEnum
    {
        /// <summary>
        /// Value unset
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// All cells and points in route licensed
        /// </summary>
        AllCellsLicensed = 1,

        /// <summary>
        /// Some cells or points in route has not got any licenses, need to order them
        /// </summary>
        HasUnlicensedCells = 2,

        /// <summary>
        /// All cells and points are licensed, but some will expire after 3 weeks
        /// </summary>
        HasExpiringCells = 3
    }
}
