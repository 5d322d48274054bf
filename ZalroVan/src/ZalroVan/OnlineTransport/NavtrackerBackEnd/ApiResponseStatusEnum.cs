/*
 * Lists the outcome categories of a back-end API call, including Empty for a reply with no content
 * and Unknown.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd
{
    /// <summary>
    /// Success is the zero value, so default(ApiResponseStatusEnum) is Success.
    /// </summary>
    public enum ApiResponseStatusEnum
    {
        Success,
        ServerError,
        BadRequest,
        Forbidden,
        Unauthorized,
        Empty,
        Unknown
    }
}
