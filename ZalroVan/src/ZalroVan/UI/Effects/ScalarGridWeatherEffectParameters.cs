/*
 * Parameter set that marks itself as scalar through the base class type field.
 */
namespace ZalroVan.UI.Effects
{
    internal class ScalarGridWeatherEffectParameters : GridWeatherEffectParametersBase
    {
        #region Constructors and initializers

        public ScalarGridWeatherEffectParameters()
        {
            _type = ParametersType.Scalar;
        }

        #endregion
    }
}
