/*
 * Builds the map graphics for vessels: DrawingVisual symbols placed at a map point, and TextBlock
 * labels for names and track-point info. Symbol shapes are built once, frozen and cached in static
 * fields under one shared lock, so every visual reuses the same geometry. The label methods share
 * a list of occupied rectangles supplied by the caller. A label is dropped (null is returned) when
 * it would overlap an earlier one. When it is placed, its rectangle is added to the list, so call
 * order decides which labels win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Helpers
{
    /// <summary>
    /// Static drawing helpers; all geometry is centred on the origin and moved into place by each
    /// visual's transform.
    /// </summary>
    internal class VesselDrawingHelper
    {
        #region Public properties

        /// <summary>
        /// Used for the gap between a symbol and its name, and as the diameter from which the
        /// on-track and AIS shapes take their 9-unit radius.
        /// </summary>
        public const double VesselSymbolWidth = 18;
        public const double VesselSymbolHeight = 18;

        #endregion



        #region Public methods

        /// <summary>
        /// Picks the shape and transform from the speed. Below 1, the result is a diamond
        /// translated to the map point. Otherwise it is an arrow shape rotated by the course (a
        /// null course gives 0) and then translated. A crown colour replaces the 1-unit outline
        /// with a 3-unit outline in that colour.
        /// </summary>
        public static DrawingVisual CreateVesselDrawingVisualElement(TrackPoint vesselPosition, Point mapPoint, Color vesselColor, Color vesselStrokeColor, bool isDropShadowEffect, Color? crownColor, VesselDrawCache vesselDrawCache)
        {
            System.Windows.Media.Transform visualTransform;
            if (vesselPosition.Speed < 1)
            {
                visualTransform = new TranslateTransform(mapPoint.X, mapPoint.Y);
            }
            else
            {
                // The rotation runs about the origin, which is the shape's centre. Listing it
                // before the translation makes the symbol turn in place before it moves to the map
                // point.
                RotateTransform rt = new RotateTransform { Angle = vesselPosition.Course.GetValueOrDefault() };
                var translateTransform = new TranslateTransform(mapPoint.X, mapPoint.Y);

                visualTransform = new TransformGroup { Children = { rt, translateTransform } };
            }

            // Uses the same threshold as the transform choice, so a moored diamond is never
            // rotated.
            var vesselStateGeometry = vesselPosition.Speed < 1.0 ? CreateMooredVesselPathGeometry() : CreateVesselUnderWayPathGeometry();

            DrawingVisual dvm = new DrawingVisual
            {
                Transform = visualTransform,
                Effect = isDropShadowEffect ? new DropShadowEffect { RenderingBias = RenderingBias.Performance } : null
            };

            using (var dc = dvm.RenderOpen())
            {
                if (crownColor == null)
                {
                    dc.DrawGeometry(new SolidColorBrush(vesselColor), new Pen(new SolidColorBrush(vesselStrokeColor), 1) { MiterLimit = 1d }, vesselStateGeometry);
                }
                else
                {
                    dc.DrawGeometry(new SolidColorBrush(vesselColor), new Pen(new SolidColorBrush(crownColor.Value), 3) { MiterLimit = 1d }, vesselStateGeometry);
                }
            }

            return dvm;
        }

        /// <summary>
        /// Draws the star-shaped symbol at the map point. It has no rotation, whatever the
        /// position's course.
        /// </summary>
        public static DrawingVisual CreateAisSourceDrawingVisualElement(TrackPoint vesselPosition, Point mapPoint, Color vesselColor, Color vesselStrokeColor, bool isDropShadowEffect)
        {
            var visualTransform = new TranslateTransform(mapPoint.X, mapPoint.Y);

            var aisSourceGeometry = CreateAisSourcePathGeometry();

            DrawingVisual dvm = new DrawingVisual
            {
                Transform = visualTransform,
                Effect = isDropShadowEffect ? new DropShadowEffect { RenderingBias = RenderingBias.Performance } : null
            };

            using (var dc = dvm.RenderOpen())
            {
                dc.DrawGeometry(new SolidColorBrush(vesselColor), new Pen(new SolidColorBrush(vesselStrokeColor), 1) { MiterLimit = 1d }, aisSourceGeometry);
            }

            return dvm;
        }

        /// <summary>
        /// Returns a bold label placed to the right of the symbol, or null if it would overlap an
        /// occupied rectangle or fall partly outside the viewport. isOnRightSide is set to true
        /// only on success and is left as it was on rejection.
        /// </summary>
        public static UIElement DrawVesselName(Point mapPoint, string vesselName, Rect viewportRect, Color color, bool isShadowEffect, List<Rect> busyRectangles, ref bool? isOnRightSide)
        {
            var vesselNameTextBlock = new TextBlock
            {
                Text = vesselName,
                FontWeight = FontWeights.Bold,
                Foreground = new SolidColorBrush(color),
                FontSize = 10,
                Margin = new Thickness(6, 2, 6, 2)
            };

            Panel.SetZIndex(vesselNameTextBlock, 2);

            // Measuring with unlimited space fills DesiredSize, including the 6/2 margin; the
            // rectangle below depends on it.
            vesselNameTextBlock.Measure(new Size(double.MaxValue, double.MaxValue));

            // For example, a point at (100, 50) with a desired size of 60×17 gives a rectangle at
            // (110, 33) of 60×17: 18/2 + 1 to the right, with its bottom edge on the point's Y.
            var vesselNameRect = GetVesselNameRect(vesselNameTextBlock, VesselSymbolWidth, mapPoint, true);

            if (busyRectangles != null && busyRectangles.Any(r => r.IntersectsWith(vesselNameRect)))
            {
                return null;
            }

            // Contains needs the whole rectangle inside the viewport, so a label clipped at the
            // edge is dropped.
            if (!viewportRect.Contains(vesselNameRect))
            {
                return null;
            }

            isOnRightSide = true;

            // Positioning uses RenderTransform rather than layout. Arrange with unlimited size
            // then gives the element a render size without a hosting panel.
            vesselNameTextBlock.RenderTransform = new TranslateTransform(vesselNameRect.Left, vesselNameRect.Top);

            vesselNameTextBlock.Arrange(new Rect(new Size(double.MaxValue, double.MaxValue)));

            // A null list skips both the overlap test and this registration.
            busyRectangles?.Add(vesselNameRect);

            return vesselNameTextBlock;
        }

        /// <summary>
        /// Places an info label 9 right and 4.5 up from the point. estimatedSize is a caller-held
        /// cache: the first call measures a TextBlock and stores its size. Later calls test overlap
        /// with that stored size before creating anything, whatever the length of their own text.
        /// busyRectangles must not be null here.
        /// </summary>
        public static UIElement DrawVesselTrackIntermediatePointInfo(Point mapPoint, string infoString, Color color, ref Size? estimatedSize, List<Rect> busyRectangles)
        {
            double shiftX = 9;
            double shiftY = -4.5;

            if (estimatedSize != null)
            {
                var estimatedRect = new Rect(new Point(mapPoint.X + shiftX, mapPoint.Y + shiftY), estimatedSize.Value);

                if (busyRectangles.Any(r => r.IntersectsWith(estimatedRect)))
                {
                    return null;
                }
            }

            var speedCommentTextBlock = new TextBlock
            {
                Text = infoString,
                Foreground = new SolidColorBrush(color),
                FontSize = 10
            };

            // Reached only on the first use of the cache; later calls skip Measure entirely.
            if (estimatedSize == null)
            {
                speedCommentTextBlock.Measure(new Size(double.MaxValue, double.MaxValue));

                estimatedSize = speedCommentTextBlock.DesiredSize;

                var estimatedRect = new Rect(new Point(mapPoint.X + shiftX, mapPoint.Y + shiftY), estimatedSize.Value);

                if (busyRectangles.Any(r => r.IntersectsWith(estimatedRect)))
                {
                    return null;
                }
            }

            speedCommentTextBlock.RenderTransform = new TranslateTransform(mapPoint.X + shiftX, mapPoint.Y + shiftY);
            speedCommentTextBlock.Arrange(new Rect(new Size(double.MaxValue, double.MaxValue)));

            Rect movingVesselSpeedRect = new Rect(new Point(mapPoint.X + shiftX, mapPoint.Y + shiftY), estimatedSize.Value);
            // The stored area is larger than the text by 10 on each side and 30 above and below. A
            // 40×13 label reserves 60×73, which keeps later labels well apart vertically.
            movingVesselSpeedRect.Inflate(10, 30);
            busyRectangles.Add(movingVesselSpeedRect);

            return speedCommentTextBlock;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// One lock guards all four cached geometries. Each is created once, on first request, and
        /// returned from then on.
        /// </summary>
        private static readonly object _geometrySynchronizationObject = new object();
        private static PathGeometry _mooredVesselPathGeometry;
        private static PathGeometry _vesselUnderWayPathGeometry;
        private static PathGeometry _vesselOnTrackSymbolPathGeometry;
        private static PathGeometry _aisSourcePathGeometry;

        /// <summary>
        /// A diamond with corners 5.75 from the centre. The last point repeats the first, and the
        /// figure is also marked closed.
        /// </summary>
        private static PathGeometry CreateMooredVesselPathGeometry()
        {
            lock (_geometrySynchronizationObject)
            {
                if (_mooredVesselPathGeometry != null)
                {
                    return _mooredVesselPathGeometry;
                }

                var points = new List<Point>
            {
                new Point(0, -5.75),
                new Point(5.75, 0),
                new Point(0, 5.75),
                new Point(-5.75, 0),
                new Point(0, -5.75)
            };

                var startPoint = points[0];

                var segments = new List<PathSegment>(points.Count - 1);
                for (var i = 1; i < points.Count; i++)
                {
                    segments.Add(new LineSegment(points[i], true));
                }

                var pathFigure = new PathFigure(startPoint, segments, true);

                _mooredVesselPathGeometry = new PathGeometry(new List<PathFigure> { pathFigure })
                {
                    FillRule = FillRule.Nonzero
                };

                // Freezing makes the shared geometry read-only, so the many visuals that draw it
                // can reuse it, even across threads.
                _mooredVesselPathGeometry.Freeze();

                return _mooredVesselPathGeometry;
            }
        }

        /// <summary>
        /// A pointed shape whose tip is at (0, −8), up the screen. It is 6.4 wide and ends flat at
        /// y = 8, so a course of 0 draws it pointing up.
        /// </summary>
        private static PathGeometry CreateVesselUnderWayPathGeometry()
        {
            lock (_geometrySynchronizationObject)
            {
                if (_vesselUnderWayPathGeometry != null)
                {
                    return _vesselUnderWayPathGeometry;
                }

                var points = new List<Point>
            {
                new Point(0, -8),
                new Point(3.2, 0),
                new Point(3.2, 8),
                new Point(-3.2, 8),
                new Point(-3.2, 0),
                new Point(0, -8)
            };

                var startPoint = points[0];

                var segments = new List<PathSegment>(points.Count - 1);
                for (var i = 1; i < points.Count; i++)
                {
                    segments.Add(new LineSegment(points[i], true));
                }

                var pathFigure = new PathFigure(startPoint, segments, true);

                _vesselUnderWayPathGeometry = new PathGeometry(new List<PathFigure> { pathFigure })
                {
                    FillRule = FillRule.Nonzero
                };

                _vesselUnderWayPathGeometry.Freeze();

                return _vesselUnderWayPathGeometry;
            }
        }

        /// <summary>
        /// A small triangle built from the 9-unit radius: tip (0, −4.5), base corners (−2.25, 4.5)
        /// and (2.25, 4.5).
        /// </summary>
        public static PathGeometry CreateVesselOnTrackSymbolPathGeometry()
        {
            lock (_geometrySynchronizationObject)
            {
                if (_vesselOnTrackSymbolPathGeometry != null)
                {
                    return _vesselOnTrackSymbolPathGeometry;
                }

                var radius = Math.Min(VesselSymbolWidth, VesselSymbolHeight) * 0.5;

                var points = new List<Point>
            {
                new Point (0, -1 * radius / 2),
                new Point (-1 * radius / 4, radius / 2),
                new Point (radius / 4, radius / 2)
            };

                var startPoint = points[0];

                var segments = new List<PathSegment>(points.Count - 1);
                for (var i = 1; i < points.Count; i++)
                {
                    segments.Add(new LineSegment(points[i], true));
                }

                var pathFigure = new PathFigure(startPoint, segments, true);

                _vesselOnTrackSymbolPathGeometry = new PathGeometry(new List<PathFigure> { pathFigure })
                {
                    FillRule = FillRule.Nonzero
                };

                _vesselOnTrackSymbolPathGeometry.Freeze();

                return _vesselOnTrackSymbolPathGeometry;
            }
        }

        /// <summary>
        /// An eight-pointed star with radius 9. Angles start at +Y and turn toward +X. Outer points
        /// lie at multiples of 45°, and inner points lie at half the radius halfway between them.
        /// </summary>
        public static PathGeometry CreateAisSourcePathGeometry()
        {
            lock (_geometrySynchronizationObject)
            {
                if (_aisSourcePathGeometry != null)
                {
                    return _aisSourcePathGeometry;
                }

                var radius = Math.Min(VesselSymbolWidth, VesselSymbolHeight) * 0.5;

                var points = new List<Point>();

                double delta = Math.PI / 4;

                // Sin 0 and Cos 0 give (0, 9), the outer point straight below the centre in screen
                // coordinates.
                points.Add(new Point(radius * Math.Sin(0), radius * Math.Cos(0)));

                // Each pass adds an inner point. Every pass except the last also adds the next
                // outer point, so the eighth inner point connects back to the start. That gives 17
                // points in all, the first repeated at the end.
                for (int i = 0; i < 8; i++)
                {
                    points.Add(new Point(0.5 * radius * Math.Sin((i + 0.5) * delta), 0.5 * radius * Math.Cos((i + 0.5) * delta)));
                    if (i < 7)
                    {
                        points.Add(new Point(radius * Math.Sin((i + 1) * delta), radius * Math.Cos((i + 1) * delta)));
                    }
                }
                
                points.Add(new Point(radius * Math.Sin(0), radius * Math.Cos(0)));

                var startPoint = points[0];

                var segments = new List<PathSegment>(points.Count - 1);
                for (var i = 1; i < points.Count; i++)
                {
                    segments.Add(new LineSegment(points[i], true));
                }

                var pathFigure = new PathFigure(startPoint, segments, true);

                _aisSourcePathGeometry = new PathGeometry(new List<PathFigure> { pathFigure })
                {
                    FillRule = FillRule.Nonzero
                };

                _aisSourcePathGeometry.Freeze();

                return _aisSourcePathGeometry;
            }
        }

        /// <summary>
        /// With the right side, the rectangle starts half a symbol plus 1 to the right of the
        /// point. With the left side, its right edge is that far to the left. In both cases its
        /// bottom edge sits on the point's Y.
        /// </summary>
        private static Rect GetVesselNameRect(UIElement nameSymbol, double vesselSymbolSize, Point vesselSymbolPoint, bool isRightSide)
        {
            if (!isRightSide)
            {
                return new Rect(new Point(vesselSymbolPoint.X - vesselSymbolSize / 2.0 - 1 - nameSymbol.DesiredSize.Width, vesselSymbolPoint.Y - nameSymbol.DesiredSize.Height), nameSymbol.DesiredSize);
            }
            else
            {
                return new Rect(new Point(vesselSymbolPoint.X + vesselSymbolSize / 2.0 + 1, vesselSymbolPoint.Y - nameSymbol.DesiredSize.Height), nameSymbol.DesiredSize);
            }
        }

        #endregion

        /// <summary>
        /// Holds two DrawingVisual references; the methods here accept one without reading it.
        /// </summary>
        public class VesselDrawCache
        {
            public DrawingVisual VesselUnderWayShadowElement { get; set; }
            public DrawingVisual MooredVesselShadowElement { get; set; }
        }
    }
}
