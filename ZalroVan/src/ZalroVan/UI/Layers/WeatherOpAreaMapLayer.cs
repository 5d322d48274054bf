using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using MapControl;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// The weather operational area of the vessel whose weather tab is open (DataContext: its
    /// VesselWeatherOpAreaSubViewModel): the static area's tiles, the squares of the dynamic area
    /// round the vessel, and while editing the tile under the mouse (green: a click adds it, red: a
    /// click takes it out). The map's mouse moves and clicks go to the view model.
    /// </summary>
    internal class WeatherOpAreaMapLayer : OpAreaMapLayerBase<VesselWeatherOpAreaSubViewModel>
    {
        private const int WeatherOpAreaLayerPriority = 4;

        public WeatherOpAreaMapLayer()
        {
            System.Windows.Controls.Panel.SetZIndex(this, WeatherOpAreaLayerPriority);
        }

        protected override void OnViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "QuadString" || e.PropertyName == "Cursor" || e.PropertyName == "IsActive" ||
                e.PropertyName == "VesselPosition" || e.PropertyName == "WeatherSubscriptionInfo" || e.PropertyName == "EstimatedSize")
            {
                Dispatcher.BeginInvoke(new Action(Redraw));
            }
        }

        protected override void Redraw()
        {
            Children.Clear();
            if (_viewModel == null || !_viewModel.IsActive)
                return;

            foreach (var tile in new TileEditor(_viewModel.QuadString).GetTiles(-90, -180, 90, 180))
            {
                Children.Add(CreateRectangle(tile, Color.FromArgb(0x40, 0x00, 0x60, 0xFF), Colors.RoyalBlue));
            }

            var info = _viewModel.WeatherSubscriptionInfo;
            var position = _viewModel.VesselPosition;
            if (info != null && position != null && info.IsDynamicWeatherSubscriptionActive.GetValueOrDefault())
            {
                Children.Add(CreateRectangle(GetSquare(position, info.DynamicLowRangeNm.GetValueOrDefault()), Color.FromArgb(0x20, 0x00, 0xA0, 0x00), Colors.Green));
                Children.Add(CreateRectangle(GetSquare(position, info.DynamicHighRangeNm.GetValueOrDefault()), Color.FromArgb(0x30, 0x00, 0xA0, 0x00), Colors.DarkGreen));
            }

            var cursor = _viewModel.Cursor;
            if (cursor != null)
            {
                var color = cursor.IsAdd ? Colors.Green : Colors.Red;
                Children.Add(CreateRectangle(cursor.GeoRect, Color.FromArgb(0x60, color.R, color.G, color.B), color));
            }
        }

        private static MapPolygon CreateRectangle(LocationRect rect, Color fill, Color stroke)
        {
            return new MapPolygon
            {
                ExteriorRing = new[] { rect.Northwest, rect.Northeast, rect.Southeast, rect.Southwest },
                Fill = new SolidColorBrush(fill),
                Stroke = new SolidColorBrush(stroke),
                StrokeThickness = 1
            };
        }

        /// <summary>
        /// The square of half side rangeNm round the position (a minute of latitude is a mile).
        /// </summary>
        private static LocationRect GetSquare(Location center, double rangeNm)
        {
            var halfHeight = rangeNm / 60;
            var halfWidth = Math.Min(180, halfHeight / Math.Max(0.01, Math.Cos(center.Latitude * Math.PI / 180)));
            return new LocationRect(Math.Min(85, center.Latitude + halfHeight), center.Longitude - halfWidth,
                                    Math.Max(-85, center.Latitude - halfHeight), center.Longitude + halfWidth);
        }
    }
}
