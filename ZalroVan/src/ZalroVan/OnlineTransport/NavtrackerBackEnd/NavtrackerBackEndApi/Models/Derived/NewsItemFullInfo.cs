/*
 * Adds a title, short description and raw byte content to the action model; unset values stay
 * null.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived
{
    /// <summary>
    /// NewsItemFullInfo
    /// </summary>
    public class NewsItemFullInfo : ActionFullInfo
    {
        public string Title { get; set; }

        public byte[] Content { get; set; }

        public string ShortDescription { get; set; }
    }
}
