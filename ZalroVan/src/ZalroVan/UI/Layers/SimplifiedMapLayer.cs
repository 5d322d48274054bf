/*
 * Draws a plain offline base map from two bzip2-compressed GeoJSON resources: land shapes and
 * place names, rendered into one bitmap that covers the viewport. The constructor loads both
 * resources on a worker task under _geometryLoadingSyncObject, filling _geometries and
 * _physicalLabels through a chain of strict streaming readers, and then asks for the first draw.
 * Each UpdateTileGrid call records the view, registers it with _drawingQueue and starts a thread
 * that culls, wraps and renders the shapes and labels. The finished bitmap goes to the UI thread.
 * Between redraws, ViewportChanged moves the last bitmap so it follows the map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using Ionic.BZip2;
using MapControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalroVan.Auxiliary;
using GeoTools = ZalroVan.Auxiliary.GeoTools;
using ZalroVan.UI.Helpers;
using Size = System.Windows.Size;
using Image = System.Windows.Controls.Image;

namespace ZalroVan.UI.Layers
{
    internal class SimplifiedMapLayer : TileLayer
    {
        /// <summary>
        /// Holds one place name read by ReadLabel. ScaleRank is only ever 0 or 1 there: 0 for
        /// important names shown at every zoom, and 1 for names shown from zoom 4 up.
        /// </summary>
        private class PhysicalLabel
        {
            public PhysicalLabel (Location location, string name, int scaleRank)
            {
                Location = location;
                Name = name;
                ScaleRank = scaleRank;
            }

            public Location Location
            {
                get; set;
            }

            public string Name
            {
                get; set;
            }

            public int ScaleRank
            {
                get; set;
            }

            /// <summary>
            /// Rank 0 names are drawn larger. Any other rank falls back to 14, so a value outside 0
            /// and 1 would still get a size.
            /// </summary>
            public int FontSize
            {
                get
                {
                    switch (ScaleRank)
                    {
                        case 0:
                            return 18;
                        default:
                            return 14;
                    }
                }
            }
        }

        /// <summary>
        /// Holds one land feature: polygons made of rings (Curve) made of points. Each level caches
        /// its bounding box so that the draw methods can skip whole branches that lie outside the
        /// view.
        /// </summary>
        private class MultiPolygon
        {
            private LocationRect _bounding;

            public MultiPolygon ()
            {
                Polygons = new List<Polygon>();
            }

            public List<Polygon> Polygons
            {
                get; private set;
            }

            /// <summary>
            /// The box is worked out from the polygons' boxes on first read and then kept. Polygons
            /// added after that first read are not reflected, so the list must be complete before
            /// drawing starts.
            /// </summary>
            public LocationRect Bounding
            {
                get
                {
                    if (null != _bounding)
                        return _bounding;

                    _bounding = GeoTools.CalculateBounding(Polygons.Select(p => p.Bounding).ToList());
                    return _bounding;
                }
            }
        }

        private class Polygon
        {
            private LocationRect _bounding;

            public Polygon ()
            {
                Curves = new List<Curve>();
            }

            public List<Curve> Curves
            {
                get; private set;
            }

            /// <summary>
            /// The box is cached after the first read, like MultiPolygon.Bounding, and is built
            /// from the boxes of the curves.
            /// </summary>
            public LocationRect Bounding
            {
                get
                {
                    if (null != _bounding)
                        return _bounding;

                    _bounding = GeoTools.CalculateBounding(Curves.Select(c => c.Bounding).ToList());
                    return _bounding;
                }
            }
        }

        /// <summary>
        /// One ring of points in GeoJSON order. ReadCurve guarantees at least one point, and
        /// DrawCurve relies on this when it takes points[0].
        /// </summary>
        private class Curve
        {
            private LocationRect _bounding;

            public Curve ()
            {
                Points = new List<Location>();
            }

            public List<Location> Points
            {
                get; private set;
            }

            /// <summary>
            /// The box is cached from the raw points on first read, so the longitudes stay as
            /// stored in the resource and are not wrapped.
            /// </summary>
            public LocationRect Bounding
            {
                get
                {
                    if (null != _bounding)
                        return _bounding;

                    _bounding = GeoTools.CalculateBounding(Points);
                    return _bounding;
                }
            }
        }

        /// <summary>
        /// Holds the arguments that the image now in Children was drawn with. It is written only on
        /// the UI thread after a draw succeeds, and ViewportChanged uses it to reposition that
        /// image.
        /// </summary>
        private DrawArgumentsBase                   _lastImageArguments;
        /// <summary>
        /// Hands the newest draw arguments and a request id to draw threads. A thread drops its
        /// work as soon as CurrentId no longer equals the id it was started with.
        /// </summary>
        private readonly DrawingQueue<DrawArgumentsBase>
                                                    _drawingQueue           = new DrawingQueue<DrawArgumentsBase>();
        private readonly List<MultiPolygon>         _geometries             = new List<MultiPolygon>();
        private readonly List<PhysicalLabel>        _physicalLabels         = new List<PhysicalLabel>();
        /// <summary>
        /// ReadMapFeatures holds this lock for the whole load. DrawMethod takes it, so a draw waits
        /// until a running load has finished.
        /// </summary>
        private readonly object                     _geometryLoadingSyncObject = new object();

        public SimplifiedMapLayer()
        {
            Background  = new SolidColorBrush(Colors.White);
            TileGrid    = null;

            // Loading runs off the UI thread because it decompresses and parses whole resources.
            // The first draw is queued back on the dispatcher once loading ends, whether it
            // succeeded or failed.
            new Task(() =>
                     {
                         ReadMapFeatures();
                         // Called with Children still empty, so ViewportChanged goes straight to
                         // UpdateTileGrid.
                         Dispatcher.BeginInvoke(new Action(() => ViewportChanged(null, null)));
                     })
                .Start();
        }

        /// <summary>
        /// Gives immediate feedback while the map moves. If an image exists, it is stretched and
        /// shifted from the view it was drawn for to the current center and zoom. The timer then
        /// schedules a sharp redraw. With no image yet, a draw starts at once.
        /// </summary>
        protected override void ViewportChanged(object sender, EventArgs e)
        {
            if (0 < Children.Count && null != _lastImageArguments)
            {
                MapBase map = ParentMap;
                if (null == map)
                    return;

                // The transform maps the old image from the center and zoom it was rendered at to
                // the map's current center and zoom. A zoom change scales the image, and a pan
                // shifts it.
                Transform transform = MapLayerAuxiliary.GetTransformForImage(map.ViewportTransform, map.MapTransform, _lastImageArguments,
                                                                                   new DrawArgumentsBase
                                                                                   {
                                                                                        MapCenter = map.Center,
                                                                                        MapZoom   = map.ZoomLevel
                                                                                   });

                foreach (UIElement element in Children)
                {
                    Rect bounding = transform.TransformBounds(new Rect(_lastImageArguments.MapSize));
                    element.Measure(bounding.Size);
                    element.Arrange(bounding);
                }
            }
            else
            {
                // The early return skips updateTimer.Start, because a draw has just been
                // requested.
                UpdateTileGrid();
                return;
            }

            // Restarting the timer on every viewport change delays the redraw until the movement
            // pauses. UpdateTileGrid stops it again on entry.
            updateTimer.Start();
        }

        protected override void UpdateTileGrid()
        {
            // Stopping the timer first means one redraw answers a burst of viewport changes.
            updateTimer.Stop();

            if (null == ParentMap)
                return;

            // The draw thread reads only this snapshot, never ParentMap. The viewport transform is
            // frozen so that it can be used off the UI thread.
            DrawArgumentsBase newArguments = new DrawArgumentsBase
                                             {
                                                 MapTransform       = ParentMap.MapTransform,
                                                 ViewportTransform  = (MatrixTransform)ParentMap.ViewportTransform.GetCurrentValueAsFrozen(),
                                                 MapBounding        = ParentMap.BoundingRect,
                                                 MapCenter          = ParentMap.Center,
                                                 MapSize            = ParentMap.RenderSize,
                                                 MapZoom            = ParentMap.ZoomLevel
                                             };
            // Registering the arguments gives this request a new id. That id makes any draw thread
            // still working on an older request give up at its next check.
            uint nextId = _drawingQueue.SetParameters(newArguments);

            // WPF visuals and RenderTargetBitmap need an STA thread. As a background thread, it
            // does not keep the process alive.
            new Thread(DrawMethod)
            {
                ApartmentState = ApartmentState.STA,
                IsBackground   = true
            }.Start(nextId);
        }

        /// <summary>
        /// Runs on its own thread for each request. It checks _drawingQueue.CurrentId again before
        /// each costly step and before touching the UI, so only the newest request puts an image on
        /// screen.
        /// </summary>
        private void DrawMethod(object arg)
        {
            try
            {
                uint currentId = (uint)arg;

                uint workStateId;
                DrawArgumentsBase arguments = _drawingQueue.GetParameters(out workStateId);
                // Stops if a newer request has replaced the queued arguments, or if the map is
                // smaller than one pixel in either direction, since RenderTargetBitmap needs a
                // positive size.
                if (workStateId != currentId || null == arguments || arguments.MapSize.Width < 1.0 || arguments.MapSize.Height < 1.0)
                    return;

                lock (_geometryLoadingSyncObject)
                {
                    if (null == _geometries)
                        return;
                }

                if (_drawingQueue.CurrentId != currentId)
                    return;

                List<Visual> visuals = new List<Visual>();

                LocationRect mapBounding                = arguments.MapBounding;
                // The view's longitudes can run past ±180 after panning across the date line.
                // Normalizing them lets the box be compared with the stored shapes, whose
                // longitudes lie in that range.
                LocationRect normalizedMapBounding      = new LocationRect(mapBounding.North, GeoTools.MapLongitudeTo180_180(mapBounding.West), mapBounding.South, GeoTools.MapLongitudeTo180_180(mapBounding.East));
                // A view exactly 360 degrees wide normalizes both edges to the same longitude. For
                // example, West -200 and East 160 both become 160. Moving West just east of East
                // keeps the normalized box from having zero width.
                if (0.0 < mapBounding.Width && normalizedMapBounding.Width < 1e-10)
                    normalizedMapBounding.West = GeoTools.MapLongitudeTo180_180(normalizedMapBounding.East + 1e-10);

                DrawingVisual visual = new DrawingVisual();
                using (DrawingContext dc = visual.RenderOpen())
                {
                    foreach (MultiPolygon multiPolygon in _geometries)
                    {
                        Geometry multiPolygonGeometry = DrawMultiPolygon(multiPolygon, mapBounding, normalizedMapBounding, arguments.MapTransform, arguments.ViewportTransform);
                        // A feature outside the view gives null and is skipped. One that passes
                        // the first check but has no visible part gives an empty group, which
                        // draws nothing.
                        if (null != multiPolygonGeometry)
                            dc.DrawGeometry(new SolidColorBrush(Colors.DarkGray), null, multiPolygonGeometry);
                    }

                    foreach (PhysicalLabel physicalLabel in _physicalLabels)
                    {
                        // Zoom is cut into bands of four. Zoom 3.7 gives (int)3.7 / 4 = 0, so only
                        // rank 0 names show. Zoom 5 gives 1, so rank 1 names show as well.
                        int scaleRank = (int)arguments.MapZoom / 4;

                        int fontSize = physicalLabel.FontSize;
                        if (physicalLabel.ScaleRank <= scaleRank)
                        {
                            FormattedText text = new FormattedText(physicalLabel.Name,
                                                                   System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                                                                   FlowDirection.LeftToRight,
                                                                   new Typeface("Segoe UI"),
                                                                   fontSize,
                                                                   Brushes.Black)
                                                   {
                                                        TextAlignment = TextAlignment.Center
                                                   };
                            text.SetFontWeight(FontWeights.Medium);
                            // The label's location goes through the map projection and then the
                            // viewport to pixel coordinates. The text is built there, and center
                            // alignment centers it horizontally on that point.
                            Geometry geometry = text.BuildGeometry(arguments.ViewportTransform.Transform(arguments.MapTransform.Transform(physicalLabel.Location)));

                            // A thin white outline around black text keeps the names readable
                            // where they cross the dark gray land.
                            dc.DrawGeometry(new SolidColorBrush(Colors.Black), new Pen(new SolidColorBrush(Colors.White), 0.35), geometry);
                        }
                    }
                }

                visuals.Add(visual);
                VisualHost visualHost = new VisualHost(visuals);

                if (_drawingQueue.CurrentId != currentId)
                    return;

                // The bitmap matches the map's size at 96 dpi, so one bitmap pixel equals one
                // device-independent unit. The fractional part of the size is dropped.
                RenderTargetBitmap bitmap = new RenderTargetBitmap((int)arguments.MapSize.Width,
                                                                   (int)arguments.MapSize.Height,
                                                                   96.0,
                                                                   96.0,
                                                                   PixelFormats.Pbgra32);
                bitmap.Render(visualHost);
                // Freezing lets the UI thread use a bitmap that was made on this worker thread.
                bitmap.Freeze();

                if (_drawingQueue.CurrentId != currentId)
                    return;

                // The image is placed and swapped in on the UI thread, because Children belongs to
                // that thread.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // This last check stops an older result from replacing an image for a
                        // newer request that arrived while this call waited in the dispatcher
                        // queue.
                        if (_drawingQueue.CurrentId != currentId)
                            return;

                        Image newImage = new Image
                                         {
                                             Source            = bitmap,
                                             IsHitTestVisible  = false,
                                             Stretch           = Stretch.Uniform
                                         };

                        // The map may have moved while rendering ran. The image is therefore
                        // placed from the view it was drawn for onto the map's current center and
                        // zoom, just as ViewportChanged does.
                        Transform transform = MapLayerAuxiliary.GetTransformForImage(arguments.ViewportTransform, arguments.MapTransform, arguments,
                                                                                           new DrawArgumentsBase
                                                                                           {
                                                                                               MapCenter = ParentMap.Center,
                                                                                               MapZoom = ParentMap.ZoomLevel
                                                                                           });
                        Rect bounding = transform.TransformBounds(new Rect(arguments.MapSize));
                        newImage.Measure(arguments.MapSize);
                        newImage.Arrange(bounding);

                        Children.Clear();
                        Children.Add(newImage);
                        // Recording the arguments last keeps them paired with the image that was
                        // just added.
                        _lastImageArguments = arguments;
                    }
                    #pragma warning disable 168
                    catch (Exception ex) {}
                    #pragma warning restore 168
                }));
            }
            // _drawingQueue.SetParameters can change _drawingQueue.CurrentId, throw exception in this thread, but no problem
            #pragma warning disable 168
            catch (Exception ex) {}
            #pragma warning restore 168
        }

        /// <summary>
        /// Returns null when the feature's box misses the view. Otherwise it returns a group of the
        /// visible polygons, which may be empty.
        /// </summary>
        private Geometry DrawMultiPolygon(MultiPolygon multiPolygon, LocationRect mapBounding, LocationRect normalizedMapBounding,
                                          MapTransform mapTransform, MatrixTransform viewportTransform)
        {
            if (!normalizedMapBounding.IsIntersect(multiPolygon.Bounding))
                return null;

            // With Nonzero, a point is filled where the windings of the child figures do not
            // cancel out. A ring is left open as a hole only if it runs opposite to the ring
            // around it.
            GeometryGroup multiPolygonGeometry = new GeometryGroup()
                                                 {
                                                    FillRule = FillRule.Nonzero
                                                 };

            foreach (Polygon polygon in multiPolygon.Polygons)
            {
                Geometry polygonGeometry = DrawPolygon(polygon, mapBounding, normalizedMapBounding, mapTransform, viewportTransform);
                if (null != polygonGeometry)
                    multiPolygonGeometry.Children.Add(polygonGeometry);
            }

            return multiPolygonGeometry;
        }

        /// <summary>
        /// Culls by the polygon's own box in the same way, then gathers the geometries of its
        /// rings.
        /// </summary>
        private Geometry DrawPolygon(Polygon polygon, LocationRect mapBounding, LocationRect normalizedMapBounding, MapTransform mapTransform,
                                     MatrixTransform viewportTransform)
        {
            if (!normalizedMapBounding.IsIntersect(polygon.Bounding))
                return null;

            GeometryGroup polygonGeometry = new GeometryGroup()
                                            {
                                                FillRule = FillRule.Nonzero
                                            };

            foreach (Curve curve in polygon.Curves)
            {
                Geometry curveGeometry = DrawCurve(curve, mapBounding, normalizedMapBounding, mapTransform, viewportTransform);
                if (null != curveGeometry)
                    polygonGeometry.Children.Add(curveGeometry);
            }

            return polygonGeometry;
        }

        /// <summary>
        /// Draws up to two copies of a ring, 360 degrees apart, placed on either side of the map
        /// center. This way land stays visible when the view crosses the date line.
        /// </summary>
        private Geometry DrawCurve(Curve curve, LocationRect mapBounding, LocationRect normalizedMapBounding, MapTransform mapTransform,
                                   MatrixTransform viewportTransform)
        {
            if (!normalizedMapBounding.IsIntersect(curve.Bounding))
                return null;

            GeometryGroup curveGeometry = new GeometryGroup()
                                          {
                                              FillRule = FillRule.Nonzero
                                          };

            // The right shift is the smallest multiple of 360 that puts the ring's center at or
            // east of the map center, and the left copy sits 360 further west. For a map center of
            // 200 and a ring center of 10, the difference is 190. Ceiling(190/360) = 1 gives
            // shifts of 360 and 0, so the copies sit at 370 and 10.
            double shiftedWest                  = mapBounding.Center.Longitude - curve.Bounding.Center.Longitude;
            double shiftToRightSide             = 360 * (int)Math.Ceiling(shiftedWest / 360.0);
            double shiftToLeftSide              = shiftToRightSide - 360.0;
            LocationRect boundingRight          = new LocationRect(curve.Bounding.North, curve.Bounding.West + shiftToRightSide, curve.Bounding.South, curve.Bounding.East + shiftToRightSide);
            LocationRect boundingLeft           = new LocationRect(curve.Bounding.North, curve.Bounding.West + shiftToLeftSide, curve.Bounding.South, curve.Bounding.East + shiftToLeftSide);

            // Each copy is drawn only if it overlaps the view horizontally, so most rings yield a
            // single figure.
            if (boundingRight.West < mapBounding.East)
            {
                List<Point> points = curve.Points.Select(l => viewportTransform.Transform(mapTransform.Transform(new Location(l.Latitude, l.Longitude + shiftToRightSide)))).ToList();
                // The figure starts at the first point, draws stroked lines through the rest and
                // is closed. ReadCurve guarantees that points[0] exists.
                PathFigure pathFigure = new PathFigure(points[0], points.Skip(1).Select(l => new LineSegment(l, true)), true);
                PathGeometry geometry = new PathGeometry(new [] { pathFigure });
                curveGeometry.Children.Add(geometry);
            }

            // This is the mirror test for the copy west of the map center.
            if (mapBounding.West < boundingLeft.East)
            {
                List<Point> points = curve.Points.Select(l => viewportTransform.Transform(mapTransform.Transform(new Location(l.Latitude, l.Longitude + shiftToLeftSide)))).ToList();
                PathFigure pathFigure = new PathFigure(points[0], points.Skip(1).Select(l => new LineSegment(l, true)), true);
                PathGeometry geometry = new PathGeometry(new [] { pathFigure });
                curveGeometry.Children.Add(geometry);
            }

            return curveGeometry;
        }

        /// <summary>
        /// Loads the land shapes and then the labels, all under the loading lock. Any failure is
        /// logged. Features read before the failure stay in _geometries. A failure in the land data
        /// also skips the labels, because both are read in the same try block.
        /// </summary>
        private void ReadMapFeatures()
        {
            lock(_geometryLoadingSyncObject)
            {
                try
                {
                    StreamResourceInfo resourceStream = Application.GetResourceStream(new Uri("/NavTracker;component/Assets/Resources/Overview-json.bz2", UriKind.Relative));
                    if (null == resourceStream)
                        return;

                    using (MemoryStream stream = new MemoryStream())
                    {
                        using (BZip2InputStream bzip2Stream = new BZip2InputStream(resourceStream.Stream))
                        {
                            // Decompresses the whole resource into memory one byte at a time until
                            // the end of the stream (-1), so the JSON reader works on plain text.
                            while (true)
                            {
                                int b = bzip2Stream.ReadByte();
                                if (-1 == b)
                                    break;
                                stream.WriteByte((byte)b);
                            }

                            stream.Seek(0, SeekOrigin.Begin);
                            JsonReader jsonReader = new JsonTextReader(new StreamReader(stream));

                            // find features
                            while (true)
                            {
                                // Skips ahead to the first array in the document. The feature
                                // readers expect to start just inside it. Running out of input
                                // first is treated as invalid data.
                                if (!jsonReader.Read())
                                    throw new Exception("Invalid data");

                                if (JsonToken.StartArray == jsonReader.TokenType)
                                    break;
                            }

                            // read attributes
                            while (true)
                            {
                                // ReadFeature returns false when the next token is not an object,
                                // which means the closing bracket of the features array. That ends
                                // the list.
                                MultiPolygon multiPolygon;
                                if (!ReadFeature(jsonReader, out multiPolygon))
                                    break;

                                _geometries.Add(multiPolygon);
                            }
                        }
                    }

                    // Labels are read only after every land feature has loaded, still under the
                    // same lock.
                    ReadPhysicalLabels(@"/NavTracker;component/Assets/Resources/PhysLabels-json.bz2");
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, "[SimplifiedMapLayer.ReadMapFeatures.Task]", string.Empty, ex);
                }
            }
        }

        /// <summary>
        /// Reads the place labels (point features) from the bzip2 resource at path, as
        /// ReadMapFeatures reads the land; a missing resource leaves the map without labels.
        /// </summary>
        private void ReadPhysicalLabels(string path)
        {
            StreamResourceInfo resourceStream = Application.GetResourceStream(new Uri(path, UriKind.Relative));
            if (null == resourceStream)
                return;

            using (MemoryStream stream = new MemoryStream())
            {
                // Whole-stream copy of the decompressed bytes; ReadMapFeatures does the same byte
                // by byte.
                using (BZip2InputStream bzip2Stream = new BZip2InputStream(resourceStream.Stream))
                    bzip2Stream.CopyTo(stream);

                stream.Seek(0, SeekOrigin.Begin);
                JsonReader jsonReader = new JsonTextReader(new StreamReader(stream));

                // find features
                while (true)
                {
                    if (!jsonReader.Read())
                        throw new Exception("Invalid data");

                    if (JsonToken.StartArray == jsonReader.TokenType)
                        break;
                }

                PhysicalLabel label;
                // ReadLabel returns false at the end of the array, or when a label's coordinates
                // are not an array. In both cases reading stops quietly and keeps the labels
                // already added.
                while (ReadLabel(jsonReader, out label))
                    _physicalLabels.Add(label);
            }
        }

        /// <summary>
        /// Reads one point feature in a fixed token order: type Feature, a Point geometry, then
        /// properties starting with scalerank, one more property, then name. Any other order
        /// throws. Returns false without a label when the next token is not an object, which ends
        /// the array.
        /// </summary>
        private bool ReadLabel(JsonReader jsonReader, out PhysicalLabel label)
        {
            label = null;

            if (!jsonReader.Read())
                throw new Exception("Invalid data");

            if (JsonToken.StartObject != jsonReader.TokenType)
                return false;

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "type" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.String != jsonReader.TokenType || "Feature" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "geometry" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.StartObject != jsonReader.TokenType)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "type" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.String != jsonReader.TokenType || "Point" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "coordinates" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            Location location;
            // A coordinates value that is not an array returns false instead of throwing, which
            // ends label reading.
            if (!ReadLocation(jsonReader, out location))
                return false;

            if (!jsonReader.Read() || JsonToken.EndObject != jsonReader.TokenType)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "properties" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.StartObject != jsonReader.TokenType)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "scalerank" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            // Json.NET reports integer values as long, so the cast works only when scalerank is a
            // whole number. A fractional value throws and is logged by ReadMapFeatures.
            jsonReader.Read();
            long scaleRank = (long)jsonReader.Value;
            // Folds the resource's ranks into two groups. Ranks up to 3 become 0, for example 2
            // becomes 0. Higher ranks become 1, for example 5 becomes 1.
            scaleRank = 3 < scaleRank ? 1 : 0;

            // Skips the property after scalerank as one name token and one value token. That value
            // must therefore be a scalar.
            if (!jsonReader.Read() || !jsonReader.Read())
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "name" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            jsonReader.Read();
            string name = (string)jsonReader.Value;

            label = new PhysicalLabel(location, name, (int)scaleRank);

            // skip the rest of attributes
            int depth = 2;
            // At this point the reader is inside properties, which is itself inside the feature
            // object. Reaching depth 0 consumes both closing braces and leaves the reader
            // positioned before the next feature. Nested objects raise the count on their way in.
            while (0 < depth)
            {
                if (!jsonReader.Read())
                    throw new Exception("Invalid data");

                if (JsonToken.StartObject == jsonReader.TokenType)
                    ++depth;

                if (JsonToken.EndObject == jsonReader.TokenType)
                    --depth;
            }

            return true;
        }

        /// <summary>
        /// Reads one polygon feature whose keys must begin with type Feature and then geometry.
        /// Whatever follows the geometry is skipped. Returns false only when the next token is not
        /// an object.
        /// </summary>
        private bool ReadFeature(JsonReader jsonReader, out MultiPolygon multiPolygon)
        {
            multiPolygon = null;

            if (!jsonReader.Read())
                throw new Exception("Invalid data");

            if (JsonToken.StartObject != jsonReader.TokenType)
                return false;

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "type" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.String != jsonReader.TokenType || "Feature" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "geometry" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            // ReadGeometry consumes the whole geometry object, closing brace included.
            multiPolygon = ReadGeometry(jsonReader);

            // skip the rest of attributes
            int depth = 1;
            // Only the feature's own closing brace is left, so counting starts at 1. Properties
            // and any nested objects are passed over.
            while (0 < depth)
            {
                if (!jsonReader.Read())
                    throw new Exception("Invalid data");

                if (JsonToken.StartObject == jsonReader.TokenType)
                    ++depth;

                if (JsonToken.EndObject == jsonReader.TokenType)
                    --depth;
            }

            return true;
        }

        /// <summary>
        /// Accepts only a geometry object whose keys are exactly type MultiPolygon and then
        /// coordinates. Any other geometry type, or another key order, throws.
        /// </summary>
        private MultiPolygon ReadGeometry(JsonReader jsonReader)
        {
            if (!jsonReader.Read() || JsonToken.StartObject != jsonReader.TokenType)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "type" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.String != jsonReader.TokenType || "MultiPolygon" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            if (!jsonReader.Read() || JsonToken.PropertyName != jsonReader.TokenType || "coordinates" != (string)jsonReader.Value)
                throw new Exception("Invalid data");

            MultiPolygon multiPolygon = ReadMultiPolygon(jsonReader);

            if (!jsonReader.Read() || JsonToken.EndObject != jsonReader.TokenType)
                throw new Exception("Invalid data");

            return multiPolygon;
        }

        /// <summary>
        /// Reads the four-level GeoJSON coordinate nesting. Each child reader returns false when it
        /// finds a closing bracket where an opening one should be. That failed read has already
        /// consumed the bracket, so the reader ends up right after the list at every level.
        /// </summary>
        private MultiPolygon ReadMultiPolygon(JsonReader jsonReader)
        {
            MultiPolygon multiPolygon = new MultiPolygon();

            if (!jsonReader.Read() || JsonToken.StartArray != jsonReader.TokenType)
                throw new Exception("Invalid data");

            while (true)
            {
                Polygon polygon;
                if (!ReadPolygon(jsonReader, out polygon))
                    break;

                multiPolygon.Polygons.Add(polygon);
            }

            // An empty multipolygon is rejected. Every stored feature therefore has at least one
            // polygon to build its box from.
            if (multiPolygon.Polygons.Count < 1)
                throw new Exception("Invalid data");

            return multiPolygon;
        }

        private bool ReadPolygon(JsonReader jsonReader, out Polygon polygon)
        {
            polygon = new Polygon();

            // A token that is not an opening bracket ends the multipolygon's list of polygons.
            if (!jsonReader.Read() || JsonToken.StartArray != jsonReader.TokenType)
                return false;

            while (true)
            {
                Curve curve;
                if (!ReadCurve(jsonReader, out curve))
                    break;

                polygon.Curves.Add(curve);
            }

            if (polygon.Curves.Count < 1)
                throw new Exception("Invalid data");

            return true;
        }

        /// <summary>
        /// Reads one ring of positions. It needs at least one position, which keeps the points[0]
        /// access in DrawCurve valid.
        /// </summary>
        private bool ReadCurve(JsonReader jsonReader, out Curve curve)
        {
            curve = new Curve();

            if (!jsonReader.Read() || JsonToken.StartArray != jsonReader.TokenType)
                return false;

            while (true)
            {
                Location location;
                if (!ReadLocation(jsonReader, out location))
                    break;

                curve.Points.Add(location);
            }

            if (curve.Points.Count < 1)
                throw new Exception("Invalid data");

            return true;
        }

        /// <summary>
        /// Reads a position as a two-number array in GeoJSON order, longitude first and then
        /// latitude. Returns false on any other token, such as the enclosing closing bracket.
        /// </summary>
        private bool ReadLocation(JsonReader jsonReader, out Location point)
        {
            point = new Location();

            if (!jsonReader.Read() || JsonToken.StartArray != jsonReader.TokenType)
                return false;

            if (!jsonReader.Read())
                throw new Exception("Invalid data");
            // Json.NET reports decimal numbers as double and whole numbers as long, so a
            // coordinate written without a fraction, such as 10, is converted from long.
            if (JsonToken.Float == jsonReader.TokenType)
                point.Longitude = (double)jsonReader.Value;
            else if (JsonToken.Integer == jsonReader.TokenType)
                point.Longitude = (double)(long)jsonReader.Value;
            else
                throw new Exception("Invalid data");

            if (!jsonReader.Read())
                throw new Exception("Invalid data");
            if (JsonToken.Float == jsonReader.TokenType)
                point.Latitude = (double)jsonReader.Value;
            else if (JsonToken.Integer == jsonReader.TokenType)
                point.Latitude = (double)(long)jsonReader.Value;
            else
                throw new Exception("Invalid data");

            // A position with a third number, such as an altitude, throws here, because the array
            // has to close after latitude.
            if (!jsonReader.Read() || JsonToken.EndArray != jsonReader.TokenType)
                throw new Exception("Invalid data");

            return true;
        }
    }
}
