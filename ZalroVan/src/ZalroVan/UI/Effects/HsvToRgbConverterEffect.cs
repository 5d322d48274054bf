/*
 * Shader effect that recolours its input through a compiled pixel shader, computing hue-range
 * constants from weather effect parameters once in the constructor. Each value lives in a
 * dependency property tied to a shader register: the input brush uses sampler 0, opacity uses
 * constant register 4 and the derived values use registers 10 to 14. The width of the value range,
 * capped by an optional threshold, becomes Difference. The hue span from range start to end,
 * wrapping through 360, becomes Gap, and their ratio and two offsets follow from these.
 */
#region

using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

#endregion

namespace ZalroVan.UI.Effects
{
    internal class HsvToRgbConverterEffect : WeatherEffectBase
    {
        #region Properties

        /// <summary>
        /// Sampler input 0 of the shader; the brush held here is what the pixel shader samples.
        /// </summary>
        public static readonly DependencyProperty InputDataProperty = RegisterPixelShaderSamplerProperty("InputData", typeof (HsvToRgbConverterEffect), 0);

        public Brush InputData
        {
            get { return (Brush) GetValue(InputDataProperty); }
            set { SetValue(InputDataProperty, value); }
        }

        //---------------------------------
        //----------Opacity----------------
        //---------------------------------
        public static readonly DependencyProperty OpacityProperty = DependencyProperty.Register("Opacity",
            typeof (double),
            typeof (HsvToRgbConverterEffect),
            new UIPropertyMetadata(1.0, PixelShaderConstantCallback(4)));

        /// <summary>
        /// Sent to constant register c4. The registered default is 1.0, but the constructor sets
        /// 0.5 unless told otherwise.
        /// </summary>
        public double Opacity
        {
            get { return (double) GetValue(OpacityProperty); }
            set { SetValue(OpacityProperty, value); }
        }

        //---------------------------------
        //----------Difference-------------
        //---------------------------------
        public static readonly DependencyProperty DifferenceProperty = DependencyProperty.Register("Difference",
            typeof (double),
            typeof (HsvToRgbConverterEffect),
            new UIPropertyMetadata(0.0, PixelShaderConstantCallback(10)));

        /// <summary>
        /// Sent to register c10; holds the width of the value range after the threshold cap.
        /// </summary>
        public double Difference
        {
            get { return (double) GetValue(DifferenceProperty); }
            set { SetValue(DifferenceProperty, value); }
        }

        //--------------------------------
        //---------Gap--------------------
        //--------------------------------
        public static readonly DependencyProperty GapProperty = DependencyProperty.Register("Gap",
            typeof (double),
            typeof (HsvToRgbConverterEffect),
            new UIPropertyMetadata(0.0, PixelShaderConstantCallback(11)));

        /// <summary>
        /// Sent to register c11; holds the hue span in degrees from range start to range end.
        /// </summary>
        public double Gap
        {
            get { return (double) GetValue(GapProperty); }
            set { SetValue(GapProperty, value); }
        }

        //--------------------------------
        //---------GapRatio---------------
        //--------------------------------
        public static readonly DependencyProperty GapRatioProperty = DependencyProperty.Register("GapRatio",
            typeof (double),
            typeof (HsvToRgbConverterEffect),
            new UIPropertyMetadata(0.0, PixelShaderConstantCallback(12)));

        /// <summary>
        /// Sent to register c12; holds hue degrees per unit of the value range.
        /// </summary>
        public double GapRatio
        {
            get { return (double) GetValue(GapRatioProperty); }
            set { SetValue(GapRatioProperty, value); }
        }

        //--------------------------------
        //------FirstAdditionalParameter--
        //--------------------------------
        public static readonly DependencyProperty FirstAdditionalParameterProperty = DependencyProperty.Register("FirstAdditionalParameter",
            typeof (double),
            typeof (HsvToRgbConverterEffect),
            new UIPropertyMetadata(0.0, PixelShaderConstantCallback(13)));

        /// <summary>
        /// Sent to register c13.
        /// </summary>
        public double FirstAdditionalParameter
        {
            get { return (double) GetValue(FirstAdditionalParameterProperty); }
            set { SetValue(FirstAdditionalParameterProperty, value); }
        }

        //--------------------------------
        //-----SecondAdditionalParameter--
        //--------------------------------
        public static readonly DependencyProperty SecondAdditionalParameterProperty = DependencyProperty.Register("SecondAdditionalParameter",
            typeof (double),
            typeof (HsvToRgbConverterEffect),
            new UIPropertyMetadata(0.0, PixelShaderConstantCallback(14)));

        /// <summary>
        /// Sent to register c14.
        /// </summary>
        public double SecondAdditionalParameter
        {
            get { return (double) GetValue(SecondAdditionalParameterProperty); }
            set { SetValue(SecondAdditionalParameterProperty, value); }
        }

        #endregion

        #region Constructors and initializers

        /// <summary>
        /// Each derived value is assigned and then pushed with UpdateShaderValue. The explicit push
        /// matters when a value equals the registered default, because then no change callback
        /// fires, and the call is what writes the register.
        /// </summary>
        public HsvToRgbConverterEffect(WeatherEffectParameters parameters, double opacity = 0.5)
            : base(parameters)
        {
            // Static field initialisers run before any instance constructor, so the shared shader
            // already exists here even though it is declared further down.
            PixelShader = _pixelShader;

            Opacity = opacity;
            UpdateShaderValue(OpacityProperty);

            var maxDifference = parameters.MaxValue - parameters.MinValue;
            // The threshold can only lower Difference: with MinValue 0, MaxValue 40 and threshold
            // 30, Difference is 30, while a threshold of 50 leaves it at 40.
            if (parameters.Threshold != null)
                if (parameters.Threshold.Value < maxDifference)
                    maxDifference = (double)parameters.Threshold.Value;
            Difference = maxDifference;
            UpdateShaderValue(DifferenceProperty);

            var hRangeEnd = (double) parameters.HRangeEnd;
            var hRangeStart = (double) parameters.HRangeStart;

            // When the end hue is below the start, the span wraps past 360: start 300 and end 60
            // give (360 - 300) + 60 = 120, while start 0 and end 240 give 240.
            var gap = hRangeEnd < hRangeStart
                ? ((360.0 - hRangeStart) + (hRangeEnd - 0.0))
                : hRangeEnd - hRangeStart;
            Gap = gap;
            UpdateShaderValue(GapProperty);

            // Difference 40 and gap 120 give 3 hue degrees per unit.
            var gapRatio = gap/maxDifference;
            GapRatio = gapRatio;
            UpdateShaderValue(GapRatioProperty);

            // This equals the end hue when the range wraps (120 - 360 + 300 = 60), and end minus
            // 360 otherwise (240 - 360 + 0 = -120).
            var firstAdditionalParameter = gap - 360.0 + hRangeStart;
            FirstAdditionalParameter = firstAdditionalParameter;
            UpdateShaderValue(FirstAdditionalParameterProperty);

            // The start hue shifted by the maximum value scaled by the ratio: 300 + 40 * 3 = 420.
            var secondAdditionalParameter = hRangeStart + (parameters.MaxValue * GapRatio);
            SecondAdditionalParameter = secondAdditionalParameter;
            UpdateShaderValue(SecondAdditionalParameterProperty);

            // Pushes the current InputData brush to sampler 0, last of all the shader inputs.
            UpdateShaderValue(InputDataProperty);
        }

        #endregion

        #region Private fields

        /// <summary>
        /// One shader instance shared by every HsvToRgbConverterEffect, loaded from a compiled
        /// shader in the application's resources.
        /// </summary>
        private static PixelShader _pixelShader = new PixelShader
        {
            UriSource = new Uri("pack://application:,,,/Assets/Resources/HsvToRgbConverterShader.ps")
        };

        #endregion
    }
}
