using System;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums
{
    /// <summary>
    /// Coordinate display formats; the explicit values 0 to 2 fix each format's number, so
    /// reordering members does not change stored or sent values.
    /// </summary>
    public enum CoordinatesFormatsEnum
    {
        /// <summary>
        /// Degrees minutes and seconds format.
        /// </summary>
        Dms = 0,

        /// <summary>
        /// Degrees minutes and seconds format extended with hundredths of minute.
        /// </summary>
        ExtendedDms = 1,

        /// <summary>
        /// Decimal format.
        /// </summary>
        Decimal = 2
    }
}
