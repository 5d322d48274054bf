/*
 * Base model for actions, carrying an identifier and three independent status flags that default
 * to zero and false.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived
{
    /// <summary>
    /// Defines the ActionFullInfo class.
    /// </summary>
    public class ActionFullInfo : DerivedClassType
    {
        public int Id { get; set; }

        public bool IsCanceled { get; set; }

        public bool IsPopUp { get; set; }

        public bool IsAcknowledged { get; set; }
    }
}
