namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Geometry encoding requested for data layer objects.
    /// </summary>
    public enum DataLayerObjectGeographyFormat
    {
        /// <summary>
        /// Value 0, so an unset field falls back to this member.
        /// </summary>
        LazyLoad = 0,

        /// <summary>
        /// Well Known Text
        /// </summary>
        Wkt = 1,

        /// <summary>
        /// Well Known Text with BZIP2 compression
        /// </summary>
        WktBZip2 = 2
    }
}
