using System;
using System.Windows;
using System.Windows.Media;
using MapControl;

namespace ZalroVan.UI.Layers
{
    internal static class MapLayerAuxiliary
    {
        /// <summary>
        /// The transform that moves a picture drawn for the view of imageArgs (its center, zoom
        /// and size) to the view given by currentArgs' center and zoom, so the picture stays on
        /// its places while the map pans and zooms until it is drawn again. The views differ by a
        /// scale about the viewport's middle and a shift of the center; the shift is taken the
        /// short way round the world.
        /// </summary>
        public static Transform GetTransformForImage(Transform viewportTransform, MapTransform mapTransform,
            DrawArgumentsBase imageArgs, DrawArgumentsBase currentArgs)
        {
            var imageCenter = mapTransform.Transform(imageArgs.MapCenter);
            var currentCenter = mapTransform.Transform(currentArgs.MapCenter);
            var ratio = Math.Pow(2, currentArgs.MapZoom - imageArgs.MapZoom);
            // Pixels per map unit in the current view, as the map computes its viewport.
            var scale = 256 * Math.Pow(2, currentArgs.MapZoom) / 360;

            var dx = imageCenter.X - currentCenter.X;
            dx -= 360 * Math.Round(dx / 360);
            var dy = imageCenter.Y - currentCenter.Y;

            var middle = new Point(imageArgs.MapSize.Width / 2, imageArgs.MapSize.Height / 2);
            var transform = new MatrixTransform(new Matrix(ratio, 0, 0, ratio,
                middle.X * (1 - ratio) + scale * dx,
                middle.Y * (1 - ratio) - scale * dy));
            transform.Freeze();
            return transform;
        }
    }
}
