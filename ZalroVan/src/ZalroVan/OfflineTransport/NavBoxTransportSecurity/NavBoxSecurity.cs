/*
 * Enums for content compression, encoding and encryption choices; None, Text and None are each
 * value 0, the defaults.
 */
namespace ZalroVan.OfflineTransport.NavBoxTransportSecurity
{
    public enum ContentCompressionType
    {
        None = 0,
        GZip = 1
    }

    public enum ContentEncodingType
    {
        Text = 0,
        Binary = 1
    }

    public enum ContentEncryptionType
    {
        None = 0,
        Credentials = 1,
        All = 2
    }
}
