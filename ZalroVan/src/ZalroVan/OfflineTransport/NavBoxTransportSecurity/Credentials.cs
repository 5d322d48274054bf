using System;

namespace ZalroVan.OfflineTransport.NavBoxTransportSecurity
{
    /// <summary>
    /// The NavBox's clock as its security info service told it. The credentials of each request
    /// carry the NavBox's current time, so that the NavBox takes no request recorded earlier.
    /// </summary>
    public static class Credentials
    {
        private static DateTime _serverDateTime;
        private static DateTime _setAt;

        /// <summary>
        /// Set to the time that the NavBox answered; read, it is that time moved on by the time
        /// passed here since.
        /// </summary>
        public static DateTime ServerDateTime
        {
            get { return _serverDateTime + (DateTime.UtcNow - _setAt); }
            set
            {
                _serverDateTime = value;
                _setAt = DateTime.UtcNow;
            }
        }
    }
}
