/*
 * Shader effect for vector grid data that supplies a second input texture, on sampler 1, alongside
 * what GridWeatherEffectBase provides. The second grid is read from the parameters in the
 * constructor and again in the UpdateCustomParameters override. It is wrapped in an ImageBrush and
 * pushed to the shader only when it is not null.
 */
#region

using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

#endregion

namespace ZalroVan.UI.Effects
{
    internal class VectorGridWeatherEffect : GridWeatherEffectBase
    {
        #region Constructors and initializers

        public VectorGridWeatherEffect(VectorGridWeatherEffectParameters parameters)
            : base(parameters)
        {
            // Set before the null check, so an effect created with null parameters still uses the
            // vector grid shader.
            PixelShader = _pixelShader;
            if (parameters == null) return;

            UpdateGridsData(parameters.SecondGridData);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sampler register 1, so the shader reads this brush as its second texture.
        /// </summary>
        public static readonly DependencyProperty SecondInputDataProperty = RegisterPixelShaderSamplerProperty("SecondInputData", typeof (VectorGridWeatherEffect), 1);
        public Brush SecondInputData
        {
            get { return (Brush) GetValue(SecondInputDataProperty); }
            set { SetValue(SecondInputDataProperty, value); }
        }

        #endregion

        #region Private methods

        protected override void UpdateCustomParameters(GridWeatherEffectParametersBase parameters)
        {
            if (parameters != null)
                UpdateGridsData(parameters.SecondGridData);
        }

        /// <summary>
        /// Accepts any ImageSource, so a bitmap from the parameters fits, and a null source keeps
        /// the brush already set.
        /// </summary>
        private void UpdateGridsData(ImageSource secondInputData)
        {
            if (secondInputData != null)
            {
                SecondInputData = new ImageBrush(secondInputData);
                UpdateShaderValue(SecondInputDataProperty);
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// One shader shared by all instances of this effect, loaded from the application's
        /// compiled resources.
        /// </summary>
        private static PixelShader _pixelShader = new PixelShader
        {
            UriSource = new Uri("pack://application:,,,/Assets/Resources/VectorGridWeatherShader.ps")
        };

        #endregion
    }
}
