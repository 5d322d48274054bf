/*
 * Carries one backend call's result data together with its status and a message.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd
{
    public class ApiResponseWrapper<T>
    {
        public T Data { get; set; }
        public ApiResponseStatusEnum Status { get; set; }
        public string Message { get; set; }
    }
}
