/*
 * Renders tropical cyclone markers and their tracks into a raw buffer of 4 bytes per pixel at the
 * requested size, reusing cached layers between calls. The entry method first builds or reuses a
 * track-only image, then adds forecast cyclones to it incrementally, and finally draws
 * actual-position cyclones on top. Two static images are cached and shared by all calls: the track
 * layer, and the track plus forecast layer. The dimensions and inputs they were drawn from are
 * stored next to them, so the next call can tell what changed. Each cyclone is a rotated
 * hemisphere bitmap whose gray levels become wind colors, while tracks are pale bands with round
 * joints that fade away from the line.
 */
using MapControl;
using ZalroVan.Auxiliary;
using ZalroVan.UI.Layers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Point = System.Windows.Point;
using Color = System.Drawing.Color;

namespace ZalroVan.UI.Models.Weather
{
    internal class TropicalCyclonesDrawer
    {
        private static string _northCyclonePath = "pack://application:,,,/Assets/Images/north_cyclone.jpg";
        private static string _southCyclonePath = "pack://application:,,,/Assets/Images/south_cyclone.jpg";

        /// <summary>
        /// Track segments the cached track image was drawn from; compared with the next call's
        /// input to decide whether to redraw.
        /// </summary>
        private static List<List<Tuple<Point, Point>>> _lastTrackInfo = null;
        /// <summary>
        /// Track-only image; it is the base for a full forecast redraw, and ClearCyclone copies
        /// pixels back from it.
        /// </summary>
        private static byte[] _lastTrackBytesArray = null;

        private static List<CyclonesViewInfo> _lastForecastCyclonesData = new List<CyclonesViewInfo>();
        /// <summary>
        /// Track plus forecast cyclones, taken before actual-position cyclones are drawn.
        /// </summary>
        private static byte[] _lastForecastCyclonesBytesArray = null;

        /// <summary>
        /// Size of the cached images; a change forces a rebuild, so the cached arrays always match
        /// the current width and height.
        /// </summary>
        private static int _lastWidth;
        private static int _lastHeight;

        public static byte[] GetCyclonesDynamicImageBytes(
            int width,
            int height,
            List<CyclonesViewInfo> data,
            List<List<Tuple<Point, Point>>> trackInfos)
        {
            byte[] outBytes;
            
            if (IsTrackInfoChanged(trackInfos) || _lastHeight != height || _lastWidth  != width)
            {
                // Fresh zeroed buffer in row-major order; pixel (x, y) starts at y*width*4 + x*4,
                // so with width 100 the pixel (3, 2) starts at byte 812, and byte 3 of each pixel
                // is read as alpha.
                outBytes = new byte[width * height * 4];
                DrawCycloneTrack(trackInfos, width, height, outBytes);
                _lastTrackBytesArray = (byte[])outBytes.Clone();
                _lastTrackInfo = trackInfos;
                _lastHeight = height;
                _lastWidth = width;
                // Emptying the forecast list makes the next comparison treat every forecast
                // cyclone as new, so they are drawn onto the new track image instead of coming
                // from a forecast image of the old track or size.
                _lastForecastCyclonesData = new List<CyclonesViewInfo>();
            }
            else
            {
                // Drawing onto a clone leaves the cached track layer unchanged for later calls and
                // for ClearCyclone.
                outBytes = (byte[])_lastTrackBytesArray.Clone();
            }

            // With no cyclones the forecast caches are left as they were, so the next call
            // compares against the last non-empty forecast set, or against none after the track
            // image was rebuilt above.
            if (data == null || 0 >= data.Count)
            {
                return outBytes;
            }

            List<CyclonesViewInfo> forecastData = new List<CyclonesViewInfo>();
            List<CyclonesViewInfo> actualData = new List<CyclonesViewInfo>();
            // Hidden entries are dropped entirely, so a forecast cyclone that becomes invisible
            // lands in the removed set below.
            foreach (var info in data)
            {
                if (info.CycloneDrawInfo.IsVisible)
                {
                    if (CycloneDrawInfo.PositionTypeEnum.ForecastPosition == info.CycloneDrawInfo.PositionType)
                    {
                        forecastData.Add(info);
                    }
                    else
                    {
                        actualData.Add(info);
                    }
                }
            }
            List<CyclonesViewInfo> delta = new List<CyclonesViewInfo>();
            List<CyclonesViewInfo> lastForecastRemovedElements = new List<CyclonesViewInfo>();

            foreach (var element in forecastData)
            {
                // Forecast cyclones count as the same only when both their geographic location and
                // their screen point are equal; other fields are not compared, so such a cyclone
                // is not redrawn.
                var found = _lastForecastCyclonesData.FirstOrDefault((x) => 
                x.CycloneDrawInfo.Location.Equals(element.CycloneDrawInfo.Location) &&
                x.CycloneDrawInfo.PointOnMap == element.CycloneDrawInfo.PointOnMap);
                if (found == null)
                {
                    delta.Add(element);

                }
            }
            // The reverse search finds cached forecast cyclones that are no longer present and
            // must be erased.
            foreach (var element in _lastForecastCyclonesData)
            {
                var found = forecastData.FirstOrDefault((x) =>
                x.CycloneDrawInfo.Location.Equals(element.CycloneDrawInfo.Location) &&
                x.CycloneDrawInfo.PointOnMap == element.CycloneDrawInfo.PointOnMap);
                if (found == null)
                {
                    lastForecastRemovedElements.Add(element);

                }
            }
            // If no current forecast matches a cached one, or no cached one survives, outBytes
            // still holds the bare track layer and every forecast cyclone in delta is drawn onto
            // it. This branch also runs when both lists are empty, and right after a track
            // rebuild, because then the cached list is empty.
            if (delta.Count == forecastData.Count || lastForecastRemovedElements.Count == _lastForecastCyclonesData.Count)
            {
                foreach (var el in delta)
                {
                    DrawCyclone(el, width, height, outBytes);
                }
            }
            else
            {
                // Reached only when the cached forecast list is non-empty, so this array was set
                // with it; removed markers are erased and new ones added, leaving the unchanged
                // ones as they were.
                outBytes = (byte[])_lastForecastCyclonesBytesArray.Clone();
                foreach (var el in lastForecastRemovedElements)
                {
                    ClearCyclone(el, width, height, outBytes);
                }
                foreach (var el in delta)
                {
                    DrawCyclone(el, width, height, outBytes);
                }

            }
            // The snapshot is taken before actual-position cyclones are drawn, so they never enter
            // the forecast cache and are drawn again on every call.
            var outBytesWithoutActual =  (byte[])outBytes.Clone();
            foreach (var element in actualData)
            {
                DrawCyclone(element, width, height, outBytes);
            }

            _lastForecastCyclonesData = forecastData;
            _lastForecastCyclonesBytesArray = outBytesWithoutActual;

            return outBytes;
        }

        /// <summary>
        /// Flattens all tracks into one segment list; returns null for a null or empty outer list,
        /// but an empty list when every inner track is null or empty.
        /// </summary>
        private static List<Tuple<Point, Point>> GetAllSegments(List<List<Tuple<Point, Point>>> trackInfos)
        {
            List<Tuple<Point, Point>> all = null;
            if (trackInfos != null && trackInfos.Count > 0)
            {
                all = new List<Tuple<Point, Point>>();

                foreach (var info in trackInfos)
                {
                    if (info != null && info.Count >= 1)
                    {
                        all.AddRange(info);
                    }
                }
            }
            return all;
        }

        /// <summary>
        /// Segments are compared as values without regard to order or track grouping. Two null
        /// inputs count as unchanged, one null input as changed, and then a count difference or any
        /// segment missing from the cached set counts as changed.
        /// </summary>
        private static bool IsTrackInfoChanged(List<List<Tuple<Point, Point>>> trackInfos)
        {
            var all = GetAllSegments(trackInfos);
            var old = GetAllSegments(_lastTrackInfo);

            if (all == null && old == null)
            {
                return false;
            }

            if (all == null || old == null)
            {
                return true;
            }

            if (all.Count != old.Count)
            {
                return true;
            }

            foreach (var segment in all)
            {
                if (!old.Contains(segment))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Restores the cyclone's square of side 2*CircleRadius from the track-only image, removing
        /// whatever was drawn there since; pixels outside the image are skipped.
        /// </summary>
        private static void ClearCyclone(CyclonesViewInfo element, int width, int height, byte[] imageData)
        {
            int r = CycloneDrawInfo.CircleRadius;

            int top = (int)element.CycloneDrawInfo.PointOnMap.Y - r;
            int left = (int)element.CycloneDrawInfo.PointOnMap.X - r;

            int bottom = top + r * 2;
            int right = left + r * 2;

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    if (y < 0 || y >= height || x < 0 || x >= width)
                    {
                        continue;
                    }
                    
                    byte[] color = new byte[4];

                    Array.Copy(_lastTrackBytesArray, y * width * 4 + x * 4, color, 0, 4);
                    int ind = y * width * 4 + x * 4;

                    color.CopyTo(imageData, ind);
                }
            }
        }

        /// <summary>
        /// Fills the square of side 2*CircleRadius centred on the cyclone's screen point. Each
        /// pixel is mapped through a rotation by -Heading about the bitmap centre to find a source
        /// pixel. The source pixel's gray level and the pixel's distance from the bitmap centre
        /// decide the color and alpha. Pixels with zero alpha are skipped, so the layer below shows
        /// through, while every other pixel overwrites it.
        /// </summary>
        private static void DrawCyclone(CyclonesViewInfo element, int width, int height, byte[] imageData)
        {
            Bitmap bitmap = GetBitmap(element.CycloneDrawInfo.Location);

            int xBitmapCenter = bitmap.Width / 2;
            int yBitmapCenter = bitmap.Height / 2;
            Matrix transformMatrix = new Matrix();

            // A negative angle turns each screen pixel back into bitmap space, which makes the
            // drawn image appear turned by the heading.
            transformMatrix.RotateAt(-element.CycloneInfo.Heading, xBitmapCenter, yBitmapCenter);

            int r = CycloneDrawInfo.CircleRadius;

            int top = (int)element.CycloneDrawInfo.PointOnMap.Y - r;
            int left = (int)element.CycloneDrawInfo.PointOnMap.X - r;

            int bottom = top + r * 2;
            int right = left + r * 2;

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    if (y < 0 || y >= height || x < 0 || x >= width)
                    {
                        continue;
                    }

                    int bitmapX = x - left;
                    int bitmapY = y - top;

                    Point p = transformMatrix.Transform(new Point(bitmapX, bitmapY));

                    // Rotation can carry corners outside the bitmap; those pixels are left
                    // untouched.
                    if (p.X >= bitmap.Width || p.X < 0 || p.Y >= bitmap.Height || p.Y < 0)
                    {
                        continue;
                    }


                    Color rgbColorFromBitmap = bitmap.GetPixel((int)p.X, (int)p.Y);
                    // Plain average of the three channels, e.g. (90, 120, 150) gives 120.
                    byte colorScale = (byte)((rgbColorFromBitmap.B + rgbColorFromBitmap.R + rgbColorFromBitmap.G) / 3);

                    int xDiff = Math.Abs(bitmapX - xBitmapCenter);
                    int yDiff = Math.Abs(bitmapY - yBitmapCenter);
                    double dist = Math.Sqrt(xDiff * xDiff + yDiff * yDiff);

                    byte[] colorInt = GetColorBytes(colorScale,
                        dist,
                        element.CycloneInfo.ConvertedMaxWindSpeed,
                        element.CycloneDrawInfo.MinAlpha,
                        element.CycloneDrawInfo.MaxAlpha);

                    if (colorInt[3] == 0)
                    {
                        continue;
                    }

                    int ind = y * width * 4 + x * 4;

                    colorInt.CopyTo(imageData, ind);
                }
            }

            bitmap.Dispose();
        }

        /// <summary>
        /// Draws each track as a band of half-width offset pixels. A first pass puts round caps on
        /// the start of the first segment and on every segment's end point, and a second pass fills
        /// a rectangle along each segment. Alpha is combined by maximum with what the pixel already
        /// holds, so overlapping caps and bands never lower opacity.
        /// </summary>
        private static void DrawCycloneTrack(List<List<Tuple<Point, Point>>> trackInfos, int width, int height, byte[] imageData)
        {
            if (trackInfos == null || trackInfos.Count < 1)
            {
                return;
            }

            double offset = 8;
            foreach (var trackInfo in trackInfos)
            {
                if (trackInfo == null || trackInfo.Count < 1)
                {
                    continue;
                }

                List<double> scaleList = new List<double>();

                for(int i = 0; i < trackInfo.Count; i++)
                {
                    var segment = trackInfo[i];
                    Point firstPoint = segment.Item1;
                    Point secondPoint = segment.Item2;

                    var dist = Math.Sqrt(Math.Pow(firstPoint.X - secondPoint.X, 2) + Math.Pow(firstPoint.Y - secondPoint.Y, 2));
                    // Fraction of the segment length equal to offset, e.g. a segment 40 long gives
                    // 0.2, used to step 8 pixels along it in GetTrapeze.
                    double scale = offset / dist;
                    scaleList.Add(scale);

                    if (i == 0)
                    {
                        DrawCircle(width, height, imageData, firstPoint, offset);
                    }

                    DrawCircle(width, height, imageData, secondPoint, offset);
                }

                for (int i = 0; i < trackInfo.Count; i++)
                {
                    var segment = trackInfo[i];
                    Point firstPoint = segment.Item1;
                    Point secondPoint = segment.Item2;

                    double scale = scaleList[i];

                    List<Point> bounding;

                    var trapeze = GetTrapeze(firstPoint, secondPoint, scale, out bounding);

                    // Coefficients of the line a*x + b*y + c = 0 through both points, used for
                    // each pixel's distance to the centre line.
                    double a = firstPoint.Y - secondPoint.Y;
                    double b = secondPoint.X - firstPoint.X;
                    double c = firstPoint.X * secondPoint.Y - secondPoint.X * firstPoint.Y;
                    // The rectangle's corners are rounded and clamped to the image to limit the
                    // scan; IsPointInside then rejects pixels in the box but outside the
                    // rectangle.
                    int xMin = Math.Max(0, (int)Math.Round(bounding.Min(p => p.X)));
                    int xMax = Math.Min((int)Math.Round(bounding.Max(p => p.X)), width);
                    int yMin = Math.Max((int)Math.Round(bounding.Min(p => p.Y)), 0);
                    int yMax = Math.Min((int)Math.Round(bounding.Max(p => p.Y)), height);

                    for (int y = yMin; y < yMax; y++)
                    {
                        for (int x = xMin; x < xMax; x++)
                        {
                            if (y < 0 || y >= height || x < 0 || x >= width)
                            {
                                continue;
                            }

                            if (IsPointInside(x, y, trapeze) == false)
                            {
                                continue;
                            }

                            int ind = y * width * 4 + x * 4;

                            byte alpha = Math.Max(GetAlphaForSegment(a, b, c, x, y, offset), imageData[ind + 3]);

                            byte[] color = new byte[] { 153, 255, 204, alpha };

                            color.CopyTo(imageData, ind);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The radius test uses the unrounded-up square of rad, while r grows by 2 only to widen
        /// the scan square; pixels beyond the radius are skipped.
        /// </summary>
        private static void DrawCircle(int width, int height, byte[] imageData, Point center, double rad)
        {
            int xCenter = (int)Math.Round(center.X);
            int yCenter = (int)Math.Round(center.Y);

            int r = (int)Math.Round(rad);
            int sqrR = r * r;

            r += 2;

            int left = xCenter - r;
            int right = xCenter + r;
            int end = yCenter + r;
            for (int y = yCenter - r; y < end; y++)
            {
                for (int x = left; x < right; x++)
                {
                    if (y < 0 || y >= height || x < 0 || x >= width)
                    {
                        continue;
                    }

                    int dist = (x - xCenter) * (x - xCenter) + (y - yCenter) * (y - yCenter);

                    if (dist > sqrR)
                    {
                        continue;
                    }

                    int ind = y * width * 4 + x * 4;

                    // Squared distances are passed, so alpha falls linearly in squared distance:
                    // with radius 8 (sqrR 64), a point 4 away gives 16, coef 0.75 and alpha
                    // 136*0.75 + 64 = 166.
                    byte alpha = Math.Max(GetAlphaForCircle(dist, sqrR), imageData[ind + 3]);

                    byte[] color = new byte[] { 153, 255, 204, alpha };

                    color.CopyTo(imageData, ind);
                }
            }
        }

        /// <summary>
        /// Alpha falls linearly from 200 on the axis to 64 at maxDist, e.g. dist 4 with maxDist 8
        /// gives 132.
        /// </summary>
        private static byte GetAlphaForSegment(double a, double b, double c, double x, double y, double maxDist)
        {
            const byte minAlpha = 64;
            const double maxAlpha = 200;
            double dist = GetDistToSegment(a, b, c, x, y);
            double coef = 1 - dist / maxDist;
            return (byte)((maxAlpha - minAlpha) * coef + minAlpha);
        }

        /// <summary>
        /// Distance to the infinite line through the two points, not to the segment; inside the
        /// rectangle built by GetTrapeze the two are the same.
        /// </summary>
        private static double GetDistToSegment(double a, double b, double c, double x, double y)
        {
            return  Math.Abs(a * x + b * y + c) / Math.Sqrt(a * a + b * b);
        }

        private static byte GetAlphaForCircle(double distToCenter, double maxDist)
        {
            const byte minAlpha = 64;
            const double maxAlpha = 200;
            double coef = 1 - distToCenter / maxDist;
            return (byte)((maxAlpha - minAlpha) * coef + minAlpha);
        }

        /// <summary>
        /// Walks the four sides as a closed loop. Each next side is the one sharing the previous
        /// end point, turned to start there, so every cross-product sign is taken in the same
        /// direction of travel. The point is inside only when all four signs agree. A point on an
        /// edge line gives sign 0 and so fails unless all signs are 0, and a loop that cannot be
        /// continued also returns false.
        /// </summary>
        private static bool IsPointInside(int x, int y, List<Tuple<Point, Point>> trapeze)
        {
            int? lastSign = null;
            var segment = trapeze[0];
            var side = trapeze[0];

            for (int i = 0; i < 4; ++i)
            {
                int sign = Math.Sign((side.Item1.X - x) * (side.Item2.Y - side.Item1.Y) - (side.Item2.X - side.Item1.X) * (side.Item1.Y - y));
                if (lastSign != null && sign != lastSign)
                {
                    return false;
                }

                Point last = side.Item2;
                segment = trapeze.FirstOrDefault(s => !segment.Equals(s) && (s.Item1 == last || s.Item2 == last));
                if (segment == null)
                {
                    return false;
                }

                side = (segment.Item1 == last)
                    ? segment
                    : Tuple.Create(segment.Item2, segment.Item1);

                lastSign = sign;
            }

            return true;
        }

        /// <summary>
        /// Builds a rectangle of half-width offset around the segment. The point offset pixels from
        /// each end toward the other is rotated 90 degrees about that end, with opposite signs at
        /// the two ends, so both rotations land on the same side, and the second angle gives the
        /// other side. The first two lines are the long sides, the last two join their first and
        /// second ends, and bounding receives the four corners.
        /// </summary>
        private static List<Tuple<Point, Point>> GetTrapeze(Point firstPoint, Point secondPoint, double scale, out List<Point> bounding)
        {
            bounding = new List<Point>();
            int[] angles = { 90, -90 };

            List<Tuple<Point, Point>> lines = new List<Tuple<Point, Point>>();

            Point expandedFirstPoint = new Point(firstPoint.X + (secondPoint.X - firstPoint.X) * scale,
                firstPoint.Y + (secondPoint.Y - firstPoint.Y) * scale);

            Point expandedSecondPoint = new Point(secondPoint.X + (firstPoint.X - secondPoint.X) * scale,
                secondPoint.Y + (firstPoint.Y - secondPoint.Y) * scale);

            foreach (var angle in angles)
            {
                var firstRotatedPoint = RotatePoint(firstPoint, expandedFirstPoint, angle);
                var secondRotatedPoint = RotatePoint(secondPoint, expandedSecondPoint, -angle);

                lines.Add(Tuple.Create(firstRotatedPoint, secondRotatedPoint));

                bounding.Add(firstRotatedPoint);
                bounding.Add(secondRotatedPoint);
            }

            lines.Add(Tuple.Create(lines[0].Item1, lines[1].Item1));
            lines.Add(Tuple.Create(lines[0].Item2, lines[1].Item2));

            return lines;
        }

        private static Point RotatePoint(Point center, Point pointForRotation, double angle)
        {
            var transformMatrix = new Matrix();
            transformMatrix.RotateAt(angle, center.X, center.Y);
            return transformMatrix.Transform(pointForRotation);
        }

        private static byte[] GetColorBytes(byte b, double dist, double maxSpeed, int minAlpha, int maxAlpha)
        {
            double minSpeed = 0;
            double speedRange = maxSpeed;

            // Darker pixels mean higher speed on a sine curve: white gives 0, black gives
            // maxSpeed, and gray 127 gives about 0.71*maxSpeed.
            double tmp = 1 - b / 255d;
            tmp = Math.Sin(tmp * Math.PI / 2);
            double speed = minSpeed + tmp * speedRange;

            byte alpha = GetAlpha(dist, speed, minAlpha, maxAlpha);

            // The color lookup is delegated with the derived speed and alpha; DrawCyclone reads
            // byte 3 of the result as alpha.
            return WeatherLayer2.GetWindColorbytes(speed, alpha);
        }

        private static byte GetAlpha(double dist, double speed, int minAlpha, int maxAlpha)
        {
            double maxDist = 32;

            // Pixels 32 or more from the centre are transparent, as are calm ones (speed at most
            // 5) beyond 25, which trims the faint outer ring.
            if (dist >= maxDist || dist > 25 && speed <= 5d)
            {
                return 0;
            }

            byte alphaSpan = (byte)(maxAlpha - minAlpha);
            double coef = 1 - dist / maxDist;
            // Linear fade from maxAlpha at the centre toward minAlpha at 32, e.g. minAlpha 50,
            // maxAlpha 250 and dist 16 give 200*0.5 + 50 = 150.
            return (byte)(alphaSpan * coef + minAlpha);
        }

        private static System.Drawing.Bitmap GetBitmap(Location loc)
        {
            // Latitude 0 counts as northern, so cyclones on the equator use the northern image.
            return BitmapHelper.BitmapImage2Bitmap(new BitmapImage(new Uri(loc.Latitude >= 0 ? _northCyclonePath : _southCyclonePath)));
        }
    }
}
