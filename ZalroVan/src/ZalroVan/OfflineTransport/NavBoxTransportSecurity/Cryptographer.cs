using System.Security.Cryptography;

namespace ZalroVan.OfflineTransport.NavBoxTransportSecurity
{
    /// <summary>
    /// Holds the NavBox's RSA public key (loaded from its security info), which encrypts the
    /// credentials sent to the NavBox service.
    /// </summary>
    public static class Cryptographer
    {
        public static RSACryptoServiceProvider RsaServiceProvider { get; } = new RSACryptoServiceProvider();
    }
}
