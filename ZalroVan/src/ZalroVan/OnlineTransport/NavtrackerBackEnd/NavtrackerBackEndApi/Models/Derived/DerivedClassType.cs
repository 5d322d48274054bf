namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived
{
    /// <summary>
    /// Defines the DerivedClassType class.
    /// </summary>
    public abstract class DerivedClassType
    {
        /// <summary>
        /// The base is abstract and its constructor is protected, so only derived info types can be
        /// created.
        /// </summary>
        protected DerivedClassType()
        {
        }
    }
}
