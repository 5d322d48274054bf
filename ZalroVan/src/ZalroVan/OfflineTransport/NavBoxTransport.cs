namespace ZalroVan.OfflineTransport
{
    /// <summary>
    /// The NavBox's SOAP transport, used by service mode. The NavBox knows the NavStick that it was
    /// set up with: the stick's USB serial number is the user name, the access code of its
    /// NavBoxInfo the password.
    /// </summary>
    internal static class NavBoxTransport
    {
        public static void GetNavBoxCredentials(string accessCode, string usbSerialNumber, out string userName, out string password)
        {
            userName = usbSerialNumber;
            password = accessCode;
        }
    }
}
