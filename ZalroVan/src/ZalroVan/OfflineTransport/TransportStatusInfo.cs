/*
 * Immutable status message with a severity of Normal, Warning or Error, both set once through the
 * constructor.
 */
namespace ZalroVan.OfflineTransport
{
    internal class TransportStatusInfo
    {
        public string Text { get; private set; }
        public StatusTypes StatusType { get; private set; }

        public enum StatusTypes
        {
            Normal = 0,
            Warning = 1,
            Error = 2
        }

        public TransportStatusInfo(string text, StatusTypes type)
        {
            Text = text;
            StatusType = type;
        }
    }
}
