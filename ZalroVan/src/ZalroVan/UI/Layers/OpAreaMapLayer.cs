using System;
using System.ComponentModel;
using System.Windows.Media;
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// The chart operational area being edited (DataContext: the VesselOpAreaSubViewModel of the
    /// selected vessel): the map's mouse moves and clicks go to the view model, and the tile under
    /// the mouse is drawn in the colour of adding or of taking out. The area's tiles themselves
    /// show through the chart catalog, clipped to the area.
    /// </summary>
    internal class OpAreaMapLayer : OpAreaMapLayerBase<VesselOpAreaSubViewModel>
    {
        protected override void OnViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Cursor")
                Dispatcher.BeginInvoke(new Action(Redraw));
        }

        protected override void Redraw()
        {
            Children.Clear();
            var cursor = _viewModel?.Cursor;
            if (cursor == null)
                return;

            var color = CurrentConfiguration.Instance.ColorTable.GetColor(cursor.IsAdd ? FeatureType.TileCursorAdd : FeatureType.TileCursorRemove);
            var rect = cursor.GeoRect;
            Children.Add(new MapPolygon
            {
                ExteriorRing = new[] { rect.Northwest, rect.Northeast, rect.Southeast, rect.Southwest },
                Fill = new SolidColorBrush(Color.FromArgb(0x60, color.R, color.G, color.B)),
                Stroke = new SolidColorBrush(color),
                StrokeThickness = 1
            });
        }
    }
}
