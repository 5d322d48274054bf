/*
 * Holds one process-wide manager, and that manager creates its single transport together with it.
 */
namespace ZalroVan.OnlineTransport
{
    internal class OnlineTransportManager
    {
        public static OnlineTransportManager Instance { get; } = new OnlineTransportManager();

        public IOnlineTransport CurrentTransport { get; } = new NavtrackerBackEndApiTransport();
    }
}
