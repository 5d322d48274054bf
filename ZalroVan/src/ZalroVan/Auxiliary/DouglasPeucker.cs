using System;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.Auxiliary
{
    internal static class DouglasPeucker
    {
        /// <summary>
        /// Ramer-Douglas-Peucker on a track: keeps the first and last points and every point that
        /// lies farther than tolerance (in degrees, longitude and latitude taken as plane
        /// coordinates) from the line through the points kept around it. Order and the paired
        /// values are kept.
        /// </summary>
        public static List<Tuple<TrackPoint, int>> Reduce(List<Tuple<TrackPoint, int>> points, double tolerance)
        {
            if (points == null || points.Count < 3)
                return points;

            var keep = new bool[points.Count];
            keep[0] = keep[points.Count - 1] = true;

            // Spans still to examine, as first and last index; a stack instead of recursion keeps
            // long tracks from overflowing it.
            var spans = new Stack<Tuple<int, int>>();
            spans.Push(Tuple.Create(0, points.Count - 1));
            while (spans.Count > 0)
            {
                var span = spans.Pop();
                var farthestIndex = -1;
                var farthestDistance = tolerance;
                for (var i = span.Item1 + 1; i < span.Item2; i++)
                {
                    var distance = DistanceToLine(points[i].Item1, points[span.Item1].Item1, points[span.Item2].Item1);
                    if (distance > farthestDistance)
                    {
                        farthestDistance = distance;
                        farthestIndex = i;
                    }
                }

                if (farthestIndex < 0)
                    continue;

                keep[farthestIndex] = true;
                spans.Push(Tuple.Create(span.Item1, farthestIndex));
                spans.Push(Tuple.Create(farthestIndex, span.Item2));
            }

            var result = new List<Tuple<TrackPoint, int>>();
            for (var i = 0; i < points.Count; i++)
            {
                if (keep[i])
                    result.Add(points[i]);
            }

            return result;
        }

        private static double DistanceToLine(TrackPoint point, TrackPoint lineStart, TrackPoint lineEnd)
        {
            double x = point.Longitude.GetValueOrDefault(), y = point.Latitude.GetValueOrDefault();
            double x1 = lineStart.Longitude.GetValueOrDefault(), y1 = lineStart.Latitude.GetValueOrDefault();
            double x2 = lineEnd.Longitude.GetValueOrDefault(), y2 = lineEnd.Latitude.GetValueOrDefault();

            var length = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            if (length < double.Epsilon)
                return Math.Sqrt((x - x1) * (x - x1) + (y - y1) * (y - y1));

            return Math.Abs((x2 - x1) * (y1 - y) - (x1 - x) * (y2 - y1)) / length;
        }
    }
}
