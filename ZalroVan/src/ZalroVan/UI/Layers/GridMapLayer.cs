using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Effects;
using MapControl;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Layers
{
    public class GridMapLayer : MapLayer
    {
        /// <summary>
        /// Must be called before use; ParentMap is set here, not taken from the visual tree.
        /// </summary>
        public void Initialize(Map parentMap)
        {
            ParentMap = parentMap;
            ParentMap.ViewportChanged += (sender, args) =>
            {
                Redraw();
            };

            // The grid is shown while its tool is on, in the colour of the current colour table.
            var contingencyToolsState = CurrentConfiguration.Instance.ContingencyToolsState;
            SetBinding(VisibilityProperty, new Binding(nameof(ContingencyToolsState.IsLatLonGridOn))
            {
                Source = contingencyToolsState,
                Converter = new BooleanToVisibilityConverter()
            });
            WeakEventManager<ContingencyToolsState, PropertyChangedEventArgs>.AddHandler(contingencyToolsState,
                nameof(ContingencyToolsState.PropertyChanged), (sender, args) =>
                {
                    if (args.PropertyName == nameof(ContingencyToolsState.MapGridColor))
                        Redraw();
                });
        }

        public bool UseShadows { get; set; }


        private double ZoomLevel
        {
            get { return ParentMap.ZoomLevel; }
        }

        public GridMapLayer()
        {
            this.SizeChanged += new SizeChangedEventHandler(GridMapLayer_SizeChanged);
            IsVisibleChanged += (sender, args) => Redraw();
        }

        void GridMapLayer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Redraw();
        }

        /// <summary>
        /// Draws a line at each whole step of latitude and longitude across the visible area, with
        /// its value at the left and top edges.
        /// </summary>
        public void Redraw()
        {
            Children.Clear();
            if (ParentMap == null || !IsVisible)
                return;

            var step = GetStep();
            var bounding = ParentMap.BoundingRect;
            var brush = new SolidColorBrush(CurrentConfiguration.Instance.ContingencyToolsState.MapGridColor);

            var firstLatitude = RoundOffToStep(bounding.South, step);
            for (int i = 0; firstLatitude + i * step <= bounding.North; i++)
            {
                var latitude = firstLatitude + i * step;
                AddLine(new Location(latitude, bounding.West), new Location(latitude, bounding.East), brush);
                AddLabel(FormatCoordinate(latitude, true), new Location(latitude, bounding.West), VerticalAlignment.Bottom, brush);
            }

            var firstLongitude = RoundOffToStep(bounding.West, step);
            for (int i = 0; firstLongitude + i * step <= bounding.East; i++)
            {
                var longitude = firstLongitude + i * step;
                AddLine(new Location(bounding.South, longitude), new Location(bounding.North, longitude), brush);
                AddLabel(FormatCoordinate(GeoTools.MapLongitudeTo180_180(longitude), false), new Location(bounding.North, longitude), VerticalAlignment.Top, brush);
            }
        }

        private void AddLine(Location start, Location end, Brush brush)
        {
            Children.Add(new MapPolyline
            {
                Locations = new[] { start, end },
                Stroke = brush,
                StrokeThickness = 1,
                IsHitTestVisible = false,
                Effect = UseShadows ? new DropShadowEffect { ShadowDepth = 1, BlurRadius = 2 } : null
            });
        }

        private void AddLabel(string text, Location location, VerticalAlignment verticalAlignment, Brush brush)
        {
            var label = new TextBlock
            {
                Text = text,
                Foreground = brush,
                FontSize = 11,
                Margin = new Thickness(3, 1, 3, 1),
                VerticalAlignment = verticalAlignment,
                IsHitTestVisible = false,
                Effect = UseShadows ? new DropShadowEffect { ShadowDepth = 1, BlurRadius = 2 } : null
            };
            MapPanel.SetLocation(label, location);
            Children.Add(label);
        }

        /// <summary>
        /// Whole degrees, or degrees and minutes, with the hemisphere; e.g. 53.5 gives 53°30'N.
        /// </summary>
        private static string FormatCoordinate(double value, bool isLatitude)
        {
            var minutes = (int)Math.Round(Math.Abs(value) * 60);
            var hemisphere = isLatitude ? (value < 0 ? "S" : "N") : (value < 0 ? "W" : "E");
            return minutes % 60 == 0
                ? string.Format("{0}°{1}", minutes / 60, hemisphere)
                : string.Format("{0}°{1:00}'{2}", minutes / 60, minutes % 60, hemisphere);
        }

        /// <summary>
        /// Grid step in degrees, smaller as zoom grows; e.g. zoom 9.5 gives 0.25, 15 minutes.
        /// </summary>
        private double GetStep()
        {
            if (ZoomLevel < 3)      return 45;    // 45 degree grid step
            if (ZoomLevel < 4)      return 20;    // 20 degree grid step
            if (ZoomLevel < 5)      return 10;    // 10 degree grid step
            if (ZoomLevel < 6)      return 5;     // 5 degree grid step
            if (ZoomLevel < 7)      return 2;     // 2 degree grid step
            if (ZoomLevel < 8)      return 1;     // 1 degree grid step
            if (ZoomLevel < 9)      return 0.5;   // 30 min grid step
            if (ZoomLevel < 10)     return 0.25;  // 15 min grid step
            if (ZoomLevel < 11)     return 10.0 / 60.0; // 10 min grid step
            if (ZoomLevel < 13)     return 5.0 / 60.0;  // 5 min grid step
            return 1.0 / 60.0;                          // 1 min grid step
        }

        /// <summary>
        /// Rounds toward zero to a multiple of step, with both scaled by 100000 into ints; e.g.
        /// 12.34 with step 0.25 gives 1234000 / 25000 = 49, so 12.25. Values above about 21474
        /// degrees overflow int.
        /// </summary>
        private double RoundOffToStep(double value, double step)
        {
            const double coeff = 100000;    //Used to eliminate the accuracy loss, caused by data transferring between double and int
            //Construct an integer Pseudo-value containing the double
            int dataHoldingValue = (int)(value * coeff);
            int dataHoldingStep = (int)(step * coeff);
            //Multiply the step by the integral part of a division
            //of the pseudo-value on the pseudo-step (basically form the movable grid)
            return ((dataHoldingValue / dataHoldingStep) * step);                                                                                                                                      
        }
    }
}
