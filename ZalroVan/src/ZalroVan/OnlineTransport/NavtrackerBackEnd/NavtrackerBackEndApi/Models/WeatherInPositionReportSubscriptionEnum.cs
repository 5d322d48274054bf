namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// None at 0 is the default, so an unset value means no extended weather.
    /// </summary>
    public enum WeatherInPositionReportSubscriptionEnum
    {
        /// <summary>
        /// No subscription for extended weather information.
        /// </summary>
        None = 0,

        /// <summary>
        /// Standard extended weather information.
        /// </summary>
        Standard
    }
}
