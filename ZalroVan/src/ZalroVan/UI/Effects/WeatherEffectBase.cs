/*
 * Defines WPF pixel-shader effects that colour weather grid data, and the parameter objects that
 * configure them. WeatherEffectBase maps value scaling, a hue range, a threshold and min/max
 * limits to shader constant registers. GridWeatherEffectBase adds the grid-data and projection
 * texture samplers, an interpolation ratio and a viewport rectangle. Its constructor and
 * UpdateParameters both copy values from a GridWeatherEffectParametersBase through UpdateValues.
 * Each value is written to its dependency property and then pushed to the shader with
 * UpdateShaderValue, so the GPU sees it even when it equals the registered default.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.Imaging;

namespace ZalroVan.UI.Effects
{
    /// <summary>
    /// Abstract base for the weather shaders; each dependency property below forwards its value to
    /// a fixed pixel-shader constant register through PixelShaderConstantCallback.
    /// </summary>
    internal abstract class WeatherEffectBase : ShaderEffect
    {
        /// <summary>
        /// Copies every scalar from the parameters into its property, then calls UpdateShaderValue.
        /// A property set to its current value raises no change callback, so without the explicit
        /// call a value equal to the default would never be sent to the register.
        /// </summary>
        protected WeatherEffectBase(WeatherEffectParameters parameters)
        {
            ValueCoefficient = parameters.ValueCoefficient;
            UpdateShaderValue(ValueCoefficientProperty);

            ValueShift = parameters.ValueShift;
            UpdateShaderValue(ValueShiftProperty);

            HRangeStart = parameters.HRangeStart;
            UpdateShaderValue(HRangeStartProperty);

            HRangeEnd = parameters.HRangeEnd;
            UpdateShaderValue(HRangeEndProperty);

            // A null Threshold keeps the current value, which is the registered default 9999.0 on
            // a new instance.
            if (parameters.Threshold != null)
            {
                Threshold = parameters.Threshold.Value;
            }

            // Runs whether or not Threshold was set, so the default is still written to register
            // c7.
            UpdateShaderValue(ThresholdProperty);

            MaxValue = parameters.MaxValue;
            UpdateShaderValue(MaxValueProperty);

            MinValue = parameters.MinValue;
            UpdateShaderValue(MinValueProperty);
        }

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty ValueCoefficientProperty = DependencyProperty.Register("ValueCoefficient", typeof(double), typeof(WeatherEffectBase), new UIPropertyMetadata(1.0, ShaderEffect.PixelShaderConstantCallback(0)));

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty ValueShiftProperty = DependencyProperty.Register("ValueShift", typeof(double), typeof(WeatherEffectBase), new UIPropertyMetadata(0.0, ShaderEffect.PixelShaderConstantCallback(1)));

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty HRangeStartProperty = DependencyProperty.Register("HRangeStart", typeof(double), typeof(WeatherEffectBase), new UIPropertyMetadata(0.0, ShaderEffect.PixelShaderConstantCallback(2)));

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty HRangeEndProperty = DependencyProperty.Register("HRangeEnd", typeof(double), typeof(WeatherEffectBase), new UIPropertyMetadata(360.0, ShaderEffect.PixelShaderConstantCallback(3)));

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty ThresholdProperty = DependencyProperty.Register("Threshold", typeof(double), typeof(WeatherEffectBase), new UIPropertyMetadata(9999.0, ShaderEffect.PixelShaderConstantCallback(7)));

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(WeatherEffectBase), new UIPropertyMetadata(0.0, ShaderEffect.PixelShaderConstantCallback(8)));

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(WeatherEffectBase), new UIPropertyMetadata(0.0, ShaderEffect.PixelShaderConstantCallback(9)));

        /// <summary>
        /// Sent to register c0; defaults to 1.0.
        /// </summary>
        public double ValueCoefficient
        {
            get { return (double)GetValue(ValueCoefficientProperty); }
            set { SetValue(ValueCoefficientProperty, value); }
        }

        /// <summary>
        /// Sent to register c1; defaults to 0.0.
        /// </summary>
        public double ValueShift
        {
            get { return (double)GetValue(ValueShiftProperty); }
            set { SetValue(ValueShiftProperty, value); }
        }

        /// <summary>
        /// HRangeStart and HRangeEnd go to registers c2 and c3 and default to 0 and 360.
        /// </summary>
        public double HRangeStart
        {
            get { return (double)GetValue(HRangeStartProperty); }
            set { SetValue(HRangeStartProperty, value); }
        }

        public double HRangeEnd
        {
            get { return (double)GetValue(HRangeEndProperty); }
            set { SetValue(HRangeEndProperty, value); }
        }

        /// <summary>
        /// Sent to register c7; defaults to 9999.0.
        /// </summary>
        public double Threshold
        {
            get { return (double)GetValue(ThresholdProperty); }
            set { SetValue(ThresholdProperty, value); }
        }

        /// <summary>
        /// MinValue and MaxValue go to registers c8 and c9; both default to 0.0.
        /// </summary>
        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }
    }

    // ReSharper disable ShaderEffectResourceNotAvailable
    internal abstract class GridWeatherEffectBase : WeatherEffectBase
    {
        /// <summary>
        /// Sets the projection texture once, then applies the ratio and viewport through the same
        /// path that UpdateParameters uses. UpdateCustomParameters is not called here.
        /// </summary>
        protected GridWeatherEffectBase(GridWeatherEffectParametersBase parameters) : base(parameters)
        {
            if (parameters == null)
            {
                return;
            }

            // Wraps the bitmap in an ImageBrush so that it can be bound to shader sampler s2.
            ProjectionData = new ImageBrush(parameters.ProjectionData);
            UpdateShaderValue(ProjectionDataProperty);

            UpdateValues(parameters.InterpolationRatio, parameters.ProjectionPointsData);
        }

        /// <summary>
        /// Lets a subclass apply its own values from the parameters; UpdateParameters calls it
        /// after the shared values are updated.
        /// </summary>
        protected abstract void UpdateCustomParameters(GridWeatherEffectParametersBase parameters);

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty FirstGridDataProperty = RegisterPixelShaderSamplerProperty("FirstGridData", typeof(GridWeatherEffectBase), 0);

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty ProjectionDataProperty = RegisterPixelShaderSamplerProperty("ProjectionData", typeof(GridWeatherEffectBase), 2);

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty InterpolationRatioProperty = DependencyProperty.Register("InterpolationRatio", typeof(double), typeof(GridWeatherEffectBase), new UIPropertyMetadata(1.0, ShaderEffect.PixelShaderConstantCallback(4)));

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty ViewportParametersProperty = DependencyProperty.Register("ViewportParameters", typeof(Point4D), typeof(GridWeatherEffectBase), new PropertyMetadata(new Point4D(0, 0, 1, 1), ShaderEffect.PixelShaderConstantCallback(5)));

        /// <summary>
        /// Bound to shader sampler s0.
        /// </summary>
        public Brush FirstGridData
        {
            get { return (Brush)GetValue(FirstGridDataProperty); }
            set { SetValue(FirstGridDataProperty, value); }
        }

        /// <summary>
        /// Bound to shader sampler s2; assigned only in the constructor.
        /// </summary>
        public Brush ProjectionData
        {
            get { return (Brush)GetValue(ProjectionDataProperty); }
            set { SetValue(ProjectionDataProperty, value); }
        }

        /// <summary>
        /// Sent to register c4; defaults to 1.0.
        /// </summary>
        public double InterpolationRatio
        {
            get { return (double)GetValue(InterpolationRatioProperty); }
            set { SetValue(InterpolationRatioProperty, value); }
        }

        /// <summary>
        /// Sent to register c5 as (left X, top Y, right X, bottom Y); defaults to (0, 0, 1, 1).
        /// </summary>
        public Point4D ViewportParameters
        {
            get { return (Point4D)GetValue(ViewportParametersProperty); }
            set { SetValue(ViewportParametersProperty, value); }
        }

        /// <summary>
        /// Refreshes an existing effect in place. A null argument leaves everything unchanged. The
        /// projection texture is not replaced here.
        /// </summary>
        public void UpdateParameters(GridWeatherEffectParametersBase parameters)
        {
            if (parameters == null)
            {
                return;
            }

            UpdateValues(parameters.InterpolationRatio, parameters.ProjectionPointsData);
            UpdateCustomParameters(parameters);
        }

        /// <summary>
        /// Re-sends the FirstGridData sampler on every call, whatever set it. The ratio is updated
        /// only when one is given and it differs from the current one. The viewport is rebuilt only
        /// when projection points are given.
        /// </summary>
        private void UpdateValues(double? ratio, GridWeatherEffectParametersBase.ProjectionPoints projPoints)
        {
            UpdateShaderValue(FirstGridDataProperty);

            // The comparison with Single.Epsilon skips only values that are practically identical.
            // For example, 0.5 against a stored 0.5 is skipped, while 0.5 against 0.25 is written
            // and pushed to the shader.
            if (ratio != null && Math.Abs(InterpolationRatio - ratio.Value) > Single.Epsilon)
            {
                InterpolationRatio = ratio.Value;
                UpdateShaderValue(InterpolationRatioProperty);
            }

            if (projPoints != null)
            {
                var topLeftPoint = projPoints.LeftTopProjPoint;
                var bottomRightPoint = projPoints.RightBottomProjPoint;

                // Packs the two projected corners into one four-component constant: X and Y of the
                // top-left corner, then Z and W for the bottom-right corner.
                var viewport = new Point4D(topLeftPoint.X, topLeftPoint.Y, bottomRightPoint.X, bottomRightPoint.Y);

                // When the left edge lies to the right of the right edge, adding 1.0 to Z keeps
                // the width Z − X positive. For example, left 0.9 and right 0.1 give Z = 1.1, a
                // width of 0.2.
                if (viewport.X > viewport.Z)
                {
                    viewport.Z += 1.0;
                }

                ViewportParameters = viewport;

                // Needed because a Point4D that equals the old value raises no change callback.
                UpdateShaderValue(ViewportParametersProperty);
            }
        }
    }
    // ReSharper restore ShaderEffectResourceNotAvailable

    internal class WeatherEffectParameters
    {
        /// <summary>
        /// Plain values copied into WeatherEffectBase by its constructor; nothing here is
        /// validated.
        /// </summary>
        public double ValueShift { get; set; }
        public double ValueCoefficient { get; set; }
        public double HRangeStart { get; set; }
        public double HRangeEnd { get; set; }
        /// <summary>
        /// Null means the shader threshold keeps its default.
        /// </summary>
        public double? Threshold { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
    }

    /// <summary>
    /// Adds the grid bitmaps, projection data and interpolation settings read by
    /// GridWeatherEffectBase.
    /// </summary>
    internal class GridWeatherEffectParametersBase : WeatherEffectParameters
    {
        public enum ParametersType
        {
            Scalar,
            Vector,
            Unknown
        }

        /// <summary>
        /// Starts as Unknown. Only derived classes can change it, and Type exposes it read-only.
        /// </summary>
        protected GridWeatherEffectParametersBase.ParametersType _type = GridWeatherEffectParametersBase.ParametersType.Unknown;

        public GridWeatherEffectParametersBase.ParametersType Type
        {
            get
            {
                return _type;
            }
        }

        public WriteableBitmap FirstGridData { get; set; }
        public WriteableBitmap SecondGridData { get; set; }
        public WriteableBitmap ProjectionData { get; set; }
        public Tuple<DateTime, DateTime> DateTimeRange { get; set; }
        /// <summary>
        /// Null leaves the effect's current interpolation ratio as it is.
        /// </summary>
        public double? InterpolationRatio { get; set; }
        public ProjectionPoints ProjectionPointsData { get; set; }
        public ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums.WeatherElementType WeatherType { get; set; }

        /// <summary>
        /// The two projected corners used to build the shader viewport. When the left X is greater
        /// than the right X, the viewport's right edge is moved on by 1.0.
        /// </summary>
        public class ProjectionPoints
        {
            public Point LeftTopProjPoint { get; set; }
            public Point RightBottomProjPoint { get; set; }
        }
    }
}
