/*
 * Rebuilds the bound track's map shapes from scratch whenever the track is replaced or its point
 * list changes. The property callback moves the ListChanged handler from the old track to the new
 * one. Each list change queues a full redraw on the dispatcher. A redraw adds one polyline per
 * pair of consecutive points and then a dot for each editable point.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using MapControl;
using ZalroVan.BL;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// Draws the track that the track gap inspection fills (its view model's ActiveTrack): each leg
    /// in the colour of a valid or of a still too long edited leg, and the dummy points as dots.
    /// </summary>
    internal class EditableTrackLayer : MapLayer
    {
        public static readonly DependencyProperty TrackProperty = DependencyProperty.Register(nameof(Track),
            typeof(EditableTrack), typeof(EditableTrackLayer), new PropertyMetadata(null, OnTrackChanged));

        public EditableTrack Track
        {
            get { return (EditableTrack)GetValue(TrackProperty); }
            set { SetValue(TrackProperty, value); }
        }

        private static void OnTrackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var layer = (EditableTrackLayer)d;
            // Unhooking the old list stops its changes from redrawing a track that is no longer
            // shown.
            if (e.OldValue is EditableTrack oldTrack)
                oldTrack.TrackPoints.ListChanged -= layer.OnTrackPointsChanged;
            if (e.NewValue is EditableTrack newTrack)
                newTrack.TrackPoints.ListChanged += layer.OnTrackPointsChanged;
            layer.Redraw();
        }

        private void OnTrackPointsChanged(object sender, ListChangedEventArgs e)
        {
            // Queued through the dispatcher, so the rebuild runs on the layer's thread whatever
            // thread changed the list.
            Dispatcher.BeginInvoke(new System.Action(Redraw));
        }

        private void Redraw()
        {
            Children.Clear();
            var points = Track?.TrackPoints;
            if (points == null)
                return;

            var validBrush = new SolidColorBrush(CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.VesselEditableValidTrack));
            var invalidBrush = new SolidColorBrush(CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.VesselEditableInvalidTrack));
            // The start point decides a leg's colour; n points give n-1 legs, and zero or one
            // point draws none.
            for (var i = 0; i < points.Count - 1; i++)
            {
                Children.Add(new MapPolyline
                {
                    StrokeThickness = 2,
                    Stroke = points[i].IsNextLegInvalid ? invalidBrush : validBrush,
                    Locations = new[] { points[i].Position, points[i + 1].Position }
                });
            }

            foreach (var point in points)
            {
                // Dots are added after all legs, so they lie above them.
                if (!point.IsCurrentPointEditable)
                    continue;
                var dot = new Ellipse { Width = 6, Height = 6, Fill = validBrush, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
                MapPanel.SetLocation(dot, point.Position);
                Children.Add(dot);
            }
        }
    }
}
