/*
 * Pairs an initialization status with an optional message, both fixed at construction because
 * their setters are private.
 */
namespace ZalroVan.OnlineTransport
{
    internal class OnlineTransportInitializationResult
    {
        public OnlineTransportInitializationResult(OnlineTransportInitializationResultEnum status, string message = null)
        {
            Status = status;
            Message = message;
        }

        public OnlineTransportInitializationResultEnum Status { get; private set; }
        public string Message { get; private set; }
    }
}
