using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MapControl;
using ZalroVan.BL.Weather;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Effects;
using ZalroVan.UI.Models.Weather;
using GeoTools = ZalroVan.Auxiliary.GeoTools;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// The gridded weather overlay (CurrentConfiguration.WeatherStateNew): the temperature, wind
    /// or waves grid of the back end at the selected forecast time, coloured on the graphics card
    /// (the grid effect projects and blends the two nearest forecast steps, HsvToRgbConverterEffect
    /// colours the value), or the tropical cyclones drawn by TropicalCyclonesDrawer.
    /// The united grid (WeatherDataGrid.WorldGridData) covers the world from 90° S to 90° N and
    /// from 180° W to 180° E, its rows from the south. Each grid becomes an image, one texel a
    /// node, rows from the north, the column of 180° E (the same as 180° W) left out: a scalar
    /// value in red (high byte) and green (low byte) as a fraction of MinValue..MaxValue, a
    /// vector's components each in one byte (u red, v green), alpha 0 where there is no data.
    /// </summary>
    internal class WeatherLayer2 : MapLayer
    {
        private const int WeatherLayerPriority = 2;
        private const int ProjectionRows = 1024;
        private const int MaxShownValues = 20;

        /// <summary>
        /// Per element: the value scale of the grid images (Min..Max after the coefficient and
        /// shift) and the hues it is shown in.
        /// </summary>
        private static readonly Dictionary<WeatherElementType, WeatherEffectParameters> GridScales = new Dictionary<WeatherElementType, WeatherEffectParameters>
        {
            // Negated, so that the hues run from red (hot) to blue (cold).
            [WeatherElementType.Temperature] = new WeatherEffectParameters { ValueCoefficient = -1, MinValue = -50, MaxValue = 40, HRangeStart = 0, HRangeEnd = 240 },
            [WeatherElementType.Wind] = new WeatherEffectParameters { ValueCoefficient = 1, MinValue = -40, MaxValue = 40, HRangeStart = 180, HRangeEnd = 360 },
            [WeatherElementType.Waves] = new WeatherEffectParameters { ValueCoefficient = 1, MinValue = 0, MaxValue = 10, HRangeStart = 180, HRangeEnd = 360 },
        };

        /// <summary>
        /// Wind speeds in m/s: calm cyan, through blue and magenta to red at 30 m/s and above.
        /// </summary>
        private static readonly WeatherEffectParameters WindSpeedColors = new WeatherEffectParameters { ValueCoefficient = 1, MinValue = 0, MaxValue = 30, HRangeStart = 180, HRangeEnd = 360 };

        private readonly WeatherDataProvider _dataProvider = new WeatherDataProvider();
        private readonly Border _gridHost = new Border();
        private readonly Image _gridImage = new Image { Stretch = Stretch.Fill };
        private readonly Image _cyclonesImage = new Image { Stretch = Stretch.None, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top };
        private readonly MapPanel _valuesPanel = new MapPanel { IsHitTestVisible = false };

        private DynamicWeatherDataProvider _gridProvider;
        private WeatherElementType? _shownType;
        private WeatherDataGrid _shownGrid;
        private GridWeatherEffectBase _gridEffect;
        private int _gridColumns;
        private TropicalStormsData _cyclones;
        private int _request;

        public WeatherLayer2()
        {
            Panel.SetZIndex(this, WeatherLayerPriority);
            IsHitTestVisible = false;
            _gridHost.Child = _gridImage;
            Children.Add(_gridHost);
            Children.Add(_cyclonesImage);
            Children.Add(_valuesPanel);

            WeakEventManager<WeatherState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.WeatherStateNew, "PropertyChanged", (sender, args) =>
            {
                if (args.PropertyName != "ForecastTime" && args.PropertyName != "DataUpdateTime")
                {
                    Dispatcher.BeginInvoke(new Action(Update));
                }
            });
        }

        /// <summary>
        /// Set by the fleet search box's hidden command: the grid's values are written at its
        /// nodes in view.
        /// </summary>
        public static bool IsShowWindGridValues { get; set; }

        /// <summary>
        /// The colour (blue, green, red, alpha; not premultiplied) that the overlay shows a wind
        /// speed in m/s with.
        /// </summary>
        public static byte[] GetWindColorbytes(double speed, byte alpha)
        {
            var scale = WindSpeedColors;
            var fraction = Math.Max(0, Math.Min(1, (speed - scale.MinValue) / (scale.MaxValue - scale.MinValue)));
            var gap = scale.HRangeEnd < scale.HRangeStart ? 360 - scale.HRangeStart + scale.HRangeEnd : scale.HRangeEnd - scale.HRangeStart;
            var hue = ((scale.HRangeStart + fraction * gap) / 360 % 1) * 6;
            Func<double, byte> channel = c => (byte)Math.Round(255 * Math.Max(0, Math.Min(1, c)));
            return new[] { channel(2 - Math.Abs(hue - 4)), channel(2 - Math.Abs(hue - 2)), channel(Math.Abs(hue - 3) - 1), alpha };
        }

        protected override void OnViewportChanged()
        {
            base.OnViewportChanged();
            UpdateProjection();
            ShowGridValues();
            DrawCyclones();
        }

        /// <summary>
        /// Follows the state: the element switched on, at the selected time.
        /// </summary>
        private void Update()
        {
            var state = CurrentConfiguration.Instance.WeatherStateNew;
            WeatherElementType? type = null;
            if (state.IsWeatherSwitchedOn)
            {
                type = state.IsTemperatureSwitchedOn ? WeatherElementType.Temperature
                    : state.IsWindSwitchedOn ? WeatherElementType.Wind
                    : state.IsWavesSwitchedOn ? WeatherElementType.Waves
                    : state.IsCyclonesSwitchedOn ? WeatherElementType.Cyclones
                    : (WeatherElementType?)null;
            }

            var time = state.SelectedTimeForForecast;
            var request = ++_request;

            if (type != _shownType)
            {
                _gridProvider?.Dispose();
                _gridProvider = null;
                _shownType = type;
                ShowGrid(null, null, 0);
                _cyclones = null;
                DrawCyclones();
            }

            if (type == null)
            {
                return;
            }

            if (type == WeatherElementType.Cyclones)
            {
                Task.Run(() =>
                {
                    var data = _dataProvider.GetNonGridWeatherData(WeatherElementType.Cyclones);
                    var cyclones = data != null ? new TropicalCyclonesModel(data).TropicalCyclones : null;
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (request != _request)
                            return;
                        _cyclones = cyclones;
                        state.DataUpdateTime = cyclones?.DataUpdateTime ?? DateTime.MinValue;
                        DrawCyclones();
                    }));
                });
                return;
            }

            var elementType = type.Value;
            var provider = _gridProvider;
            Task.Run(() =>
            {
                provider = provider ?? new DynamicWeatherDataProvider(_dataProvider, time, elementType, new LocationRect(90, -180, -90, 180));
                var grids = provider.GetWeatherData(time);
                WeatherElementInfo info = null;
                _dataProvider.WeatherDataDescription?.TryGetValue(elementType, out info);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A provider made for another element, or beside one made meanwhile, stops.
                    if (_gridProvider == null && _shownType == elementType)
                        _gridProvider = provider;
                    else if (_gridProvider != provider)
                        provider.Dispose();

                    if (_shownType != elementType || request != _request)
                        return;

                    if (grids == null || grids.Count == 0)
                    {
                        ShowGrid(null, null, 0);
                        state.ForecastTime = DateTime.MinValue;
                        state.DataUpdateTime = DateTime.MinValue;
                        return;
                    }

                    var first = grids.OrderBy(g => g.Key).First();
                    var second = grids.OrderBy(g => g.Key).Last();
                    var ratio = second.Key > first.Key ? (time - first.Key).TotalSeconds / (second.Key - first.Key).TotalSeconds : 0;
                    state.ForecastTime = time;
                    state.DataUpdateTime = info?.DataUpdateTime ?? DateTime.MinValue;
                    ShowGrid(first.Value, second.Value, ratio);
                }));
            });
        }

        /// <summary>
        /// Shows the two grids blended by ratio (0 shows the first), or nothing.
        /// </summary>
        private void ShowGrid(WeatherDataGrid first, WeatherDataGrid second, double ratio)
        {
            _shownGrid = first;
            var scale = _shownType.HasValue && GridScales.ContainsKey(_shownType.Value) ? GridScales[_shownType.Value] : null;
            if (first == null || scale == null || first.WorldGridData == null || first.WorldGridData.Count == 0)
            {
                _gridImage.Source = null;
                _gridImage.Effect = null;
                _gridHost.Effect = null;
                _gridEffect = null;
                ShowGridValues();
                return;
            }

            var isVector = _shownType == WeatherElementType.Wind;
            var firstImage = CreateGridImage(first, scale, isVector);
            var secondImage = CreateGridImage(second ?? first, scale, isVector);
            var height = first.WorldGridData[0].Height;
            _gridColumns = first.WorldGridData[0].Width - 1;

            GridWeatherEffectParametersBase parameters = isVector ? (GridWeatherEffectParametersBase)new VectorGridWeatherEffectParameters() : new ScalarGridWeatherEffectParameters();
            parameters.ValueCoefficient = scale.ValueCoefficient;
            parameters.ValueShift = scale.ValueShift;
            parameters.MinValue = scale.MinValue;
            parameters.MaxValue = scale.MaxValue;
            parameters.HRangeStart = scale.HRangeStart;
            parameters.HRangeEnd = scale.HRangeEnd;
            parameters.FirstGridData = firstImage;
            parameters.SecondGridData = secondImage;
            parameters.ProjectionData = CreateProjectionImage(height);
            parameters.InterpolationRatio = ratio;
            parameters.WeatherType = _shownType.Value;
            parameters.ProjectionPointsData = GetProjectionPoints();

            _gridImage.Source = firstImage;
            _gridEffect = isVector ? (GridWeatherEffectBase)new VectorGridWeatherEffect((VectorGridWeatherEffectParameters)parameters)
                                   : new ScalarGridWeatherEffect((ScalarGridWeatherEffectParameters)parameters);
            _gridImage.Effect = _gridEffect;
            // The vector effect gives the speed as a fraction of MaxValue, so it is coloured from 0.
            _gridHost.Effect = new HsvToRgbConverterEffect(isVector ? WindSpeedColorsFor(scale) : scale);
            ShowGridValues();
        }

        private static WeatherEffectParameters WindSpeedColorsFor(WeatherEffectParameters scale)
        {
            return new WeatherEffectParameters
            {
                MinValue = 0, MaxValue = scale.MaxValue, Threshold = WindSpeedColors.MaxValue,
                HRangeStart = WindSpeedColors.HRangeStart, HRangeEnd = WindSpeedColors.HRangeEnd
            };
        }

        private void UpdateProjection()
        {
            _gridEffect?.UpdateParameters(new GridWeatherEffectParametersBase { ProjectionPointsData = GetProjectionPoints() });
        }

        /// <summary>
        /// The view's corners in the grid image's coordinates: x the longitude as a fraction of
        /// the world from 180° W (shifted half a texel to the node), y the Mercator ordinate as a
        /// fraction from the top of the world square.
        /// </summary>
        private GridWeatherEffectParametersBase.ProjectionPoints GetProjectionPoints()
        {
            if (ParentMap == null || _gridColumns <= 0)
            {
                return null;
            }

            var toMap = ParentMap.ViewportTransform.Inverse;
            var topLeft = toMap.Transform(new Point(0, 0));
            var bottomRight = toMap.Transform(new Point(ParentMap.RenderSize.Width, ParentMap.RenderSize.Height));
            var halfTexel = 0.5 / _gridColumns;
            return new GridWeatherEffectParametersBase.ProjectionPoints
            {
                LeftTopProjPoint = new Point((topLeft.X + 180) / 360 + halfTexel, (180 - topLeft.Y) / 360),
                RightBottomProjPoint = new Point((bottomRight.X + 180) / 360 + halfTexel, (180 - bottomRight.Y) / 360)
            };
        }

        private static WriteableBitmap CreateGridImage(WeatherDataGrid grid, WeatherEffectParameters scale, bool isVector)
        {
            var layers = grid.WorldGridData;
            var width = layers[0].Width - 1;
            var height = layers[0].Height;
            var first = isVector ? layers.First(l => l.Id == "u") : layers.FirstOrDefault(l => l.Id == "h") ?? layers[0];
            var second = isVector ? layers.First(l => l.Id == "v") : null;
            var pixels = new byte[width * height * 4];
            for (var row = 0; row < height; row++)
            {
                for (var column = 0; column < width; column++)
                {
                    var node = (height - 1 - row) * layers[0].Width + column;
                    var pixel = (row * width + column) * 4;
                    var value = first.Data[node];
                    if (value > 999999 || (second != null && second.Data[node] > 999999))
                    {
                        continue;
                    }

                    var fraction = ToFraction(value, scale);
                    if (isVector)
                    {
                        pixels[pixel + 2] = (byte)Math.Round(fraction * 255);
                        pixels[pixel + 1] = (byte)Math.Round(ToFraction(second.Data[node], scale) * 255);
                    }
                    else
                    {
                        var high = Math.Floor(fraction * 255);
                        pixels[pixel + 2] = (byte)high;
                        pixels[pixel + 1] = (byte)Math.Round((fraction * 255 - high) * 255);
                    }
                    pixels[pixel + 3] = 255;
                }
            }

            var image = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgra32, null);
            image.WritePixels(new Int32Rect(0, 0, width, height), pixels, width * 4, 0);
            image.Freeze();
            return image;
        }

        private static double ToFraction(float value, WeatherEffectParameters scale)
        {
            return Math.Max(0, Math.Min(1, (value * scale.ValueCoefficient + scale.ValueShift - scale.MinValue) / (scale.MaxValue - scale.MinValue)));
        }

        /// <summary>
        /// One column, a row for each of ProjectionRows bands of the Mercator ordinate from the
        /// top: the grid image row (as a texture coordinate, high byte red, low byte green) of the
        /// band's latitude.
        /// </summary>
        private static WriteableBitmap CreateProjectionImage(int gridHeight)
        {
            var pixels = new byte[ProjectionRows * 4];
            for (var row = 0; row < ProjectionRows; row++)
            {
                var latitude = new MercatorTransform().Transform(new Point(0, 180 - 360.0 * (row + 0.5) / ProjectionRows)).Latitude;
                var v = ((90 - latitude) / 180 * (gridHeight - 1) + 0.5) / gridHeight;
                var high = Math.Floor(v * 255);
                pixels[row * 4 + 2] = (byte)high;
                pixels[row * 4 + 1] = (byte)Math.Round((v * 255 - high) * 255);
                pixels[row * 4 + 3] = 255;
            }

            var image = new WriteableBitmap(1, ProjectionRows, 96, 96, PixelFormats.Bgra32, null);
            image.WritePixels(new Int32Rect(0, 0, 1, ProjectionRows), pixels, 4, 0);
            image.Freeze();
            return image;
        }

        /// <summary>
        /// With IsShowWindGridValues, the shown grid's values at up to MaxShownValues by
        /// MaxShownValues of its nodes in view.
        /// </summary>
        private void ShowGridValues()
        {
            _valuesPanel.Children.Clear();
            if (!IsShowWindGridValues || _shownGrid == null || ParentMap == null || _gridColumns <= 0)
            {
                return;
            }

            var model = new GridWeatherViewModel(_shownGrid);
            var step = 360.0 / _gridColumns;
            var bounds = ParentMap.BoundingRect;
            var stride = step * Math.Max(1, Math.Ceiling(Math.Max(bounds.Width, bounds.Height) / step / MaxShownValues));
            for (var latitude = Math.Ceiling(bounds.South / stride) * stride; latitude <= bounds.North; latitude += stride)
            {
                for (var longitude = Math.Ceiling(bounds.West / stride) * stride; longitude <= bounds.East; longitude += stride)
                {
                    var value = model.GetValue(new Location(latitude, GeoTools.MapLongitudeTo180_180(longitude)));
                    var number = value is Vector ? ((Vector)value).Length : value as double?;
                    if (number == null)
                        continue;

                    var label = new TextBlock { Text = number.Value.ToString("F1"), Foreground = Brushes.Black, FontSize = 10 };
                    MapPanel.SetLocation(label, new Location(latitude, longitude));
                    _valuesPanel.Children.Add(label);
                }
            }
        }

        /// <summary>
        /// The storms' tracks (past, analysed and forecast positions in time order) and pictures
        /// on an image of the map's size: the analysed position always, each forecast position
        /// once the selected time has reached it.
        /// </summary>
        private void DrawCyclones()
        {
            if (_cyclones?.Storms == null || ParentMap == null || ParentMap.RenderSize.Width < 1 || ParentMap.RenderSize.Height < 1)
            {
                _cyclonesImage.Source = null;
                return;
            }

            var bounds = ParentMap.BoundingRect;
            var time = CurrentConfiguration.Instance.WeatherStateNew.SelectedTimeForForecast;
            Func<TropicalStormInfo, Location> toLocation = info => GeoTools.TryToPutLocationToRect(bounds, new Location(info.Position.Latitude, info.Position.Longitude));
            var positions = new List<CyclonesViewInfo>();
            var tracks = new List<List<Tuple<Point, Point>>>();
            foreach (var storm in _cyclones.Storms)
            {
                var analysed = (storm.AnalysisInfo?.AnalysisInfos ?? new TropicalStormInfo[0]).Where(i => i.Position != null).ToList();
                var forecast = (storm.ForecastInfo?.ForecastInfos ?? new TropicalStormInfo[0]).Where(i => i.Position != null).ToList();
                var track = (storm.TrackInfo?.TrackInfos ?? new TropicalStormInfo[0]).Where(i => i.Position != null).Concat(analysed).Concat(forecast)
                    .OrderBy(i => i.ValidTime).Select(i => ParentMap.LocationToViewportPoint(toLocation(i))).ToList();
                tracks.Add(track.Zip(track.Skip(1), Tuple.Create).Where(segment => segment.Item1 != segment.Item2).ToList());

                foreach (var info in analysed.Skip(analysed.Count - 1).Concat(forecast))
                {
                    var isForecast = !analysed.Contains(info);
                    var location = toLocation(info);
                    positions.Add(new CyclonesViewInfo(new CycloneDrawInfo
                    {
                        Location = location,
                        PointOnMap = ParentMap.LocationToViewportPoint(location),
                        IsVisible = !isForecast || info.ValidTime <= time,
                        PositionType = isForecast ? CycloneDrawInfo.PositionTypeEnum.ForecastPosition : CycloneDrawInfo.PositionTypeEnum.ActualPosition,
                        MinAlpha = 0,
                        MaxAlpha = isForecast ? 120 : 220
                    }, info));
                }
            }

            var view = new CyclonesDataViewModel(positions, tracks, new Size((int)ParentMap.RenderSize.Width, (int)ParentMap.RenderSize.Height));
            var width = (int)view.ViewSize.Width;
            var height = (int)view.ViewSize.Height;
            var pixels = TropicalCyclonesDrawer.GetCyclonesDynamicImageBytes(width, height, view.DrawingInformationList, view.TrackInfo);
            var image = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgra32, null);
            image.WritePixels(new Int32Rect(0, 0, width, height), pixels, width * 4, 0);
            _cyclonesImage.Source = image;
        }
    }
}
