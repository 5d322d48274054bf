/*
 * Shader effect for scalar grid data that adds a second grid texture, on sampler 1, to the inputs
 * handled by GridWeatherEffectBase. The second grid is read from the parameters in the constructor
 * and again in the UpdateCustomParameters override. Each time, a non-null bitmap is wrapped in an
 * ImageBrush and pushed to the shader.
 */
#region

using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

#endregion

namespace ZalroVan.UI.Effects
{
    internal class ScalarGridWeatherEffect : GridWeatherEffectBase
    {
        #region Properties

        /// <summary>
        /// Sampler register 1, so the shader reads this brush as its second texture.
        /// </summary>
        public static readonly DependencyProperty SecondGridDataProperty = RegisterPixelShaderSamplerProperty("SecondGridData", typeof (ScalarGridWeatherEffect), 1);
        public Brush SecondGridData
        {
            get { return (Brush) GetValue(SecondGridDataProperty); }
            set { SetValue(SecondGridDataProperty, value); }
        }

        #endregion

        #region Constructors and initializers

        public ScalarGridWeatherEffect(ScalarGridWeatherEffectParameters parameters)
            : base(parameters)
        {
            // Assigned before the null check, so even an effect built without parameters uses the
            // scalar grid shader.
            PixelShader = _pixelShader;
            if (parameters == null) return;

            UpdateSecondGridData(parameters.SecondGridData);
        }

        #endregion

        #region Private methods

        protected override void UpdateCustomParameters(GridWeatherEffectParametersBase parameters)
        {
            if (parameters != null)
                UpdateSecondGridData(parameters.SecondGridData);
        }

        private void UpdateSecondGridData(WriteableBitmap secondGridData)
        {
            // A null bitmap leaves the previous brush in place rather than clearing it.
            if (secondGridData != null)
            {
                SecondGridData = new ImageBrush(secondGridData);
                UpdateShaderValue(SecondGridDataProperty);
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// One shader shared by all instances, created before any constructor runs.
        /// </summary>
        private static PixelShader _pixelShader = new PixelShader
        {
            UriSource = new Uri("pack://application:,,,/Assets/Resources/ScalarGridWeatherShader.ps")
        };

        #endregion
    }
}
