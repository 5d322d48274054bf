/*
 * Parameter set that marks itself as vector through the base class type field.
 */
namespace ZalroVan.UI.Effects
{
    internal class VectorGridWeatherEffectParameters : GridWeatherEffectParametersBase
    {
        #region Constructors and initializers

        public VectorGridWeatherEffectParameters()
        {
            _type = ParametersType.Vector;
        }

        #endregion
    }
}
