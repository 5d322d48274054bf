/*
 * Renders the visible routes into a single bitmap off the UI thread and keeps that bitmap aligned
 * with the map while the view moves. When an image is already shown, Redraw retransforms it and
 * starts a 200 ms timer; when none is shown, Redraw calls StartRedrawThread directly. The timer's
 * tick stops the timer and also calls StartRedrawThread. StartRedrawThread snapshots routes and
 * map state into DrawRoutesArguments, registers them in the drawing queue under a new id and
 * starts an STA thread running DrawingMethod. That thread draws each route with DrawRoute, renders
 * a frozen bitmap and hands it back to the dispatcher, giving up whenever the queue's current id
 * shows a newer request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ZalroVan.BL.Routes;
using ZalroVan.Configurations;
using MapControl;
using ZalroVan.Auxiliary;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models;
using GeoTools = ZalroVan.Auxiliary.GeoTools;
using MapGeoTools = MapControl.GeoTools;

namespace ZalroVan.UI.Layers
{
    internal class RoutesMapLayer : MapLayer
    {
        #region Dependency Properties

        /// <summary>
        /// Registered with OnRoutesChanged, so replacing the whole list moves the ListChanged
        /// subscriptions to the new inner lists. Changes inside an inner list reach Redraw through
        /// those subscriptions; adding a list to the outer List raises nothing.
        /// </summary>
        public static readonly DependencyProperty RoutesProperty = DependencyProperty.Register("Routes",
            typeof (List<BindingList<RouteViewModel>>), typeof (RoutesMapLayer),
            new PropertyMetadata(null, OnRoutesChanged));

        public List<BindingList<RouteViewModel>> Routes
        {
            get { return (List<BindingList<RouteViewModel>>) GetValue(RoutesProperty); }
            set { SetValue(RoutesProperty, value); }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Holds the latest drawing arguments together with an id. Drawing threads compare their
        /// own id with CurrentId to abandon work that a newer SetParameters call has superseded.
        /// </summary>
        private readonly DrawingQueue<DrawRoutesArguments> _drawingQueue = new DrawingQueue<DrawRoutesArguments>();
        /// <summary>
        /// Defers the full redraw while the view is changing. Until the tick, Redraw only
        /// transforms the existing bitmap.
        /// </summary>
        private readonly DispatcherTimer _redrawTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0, 200) };
        /// <summary>
        /// Arguments of the bitmap currently shown. Redraw uses them to compute the transform from
        /// that image to the present view; null means there is no image to reuse.
        /// </summary>
        private DrawRoutesArguments _lastImageArguments;

        #endregion

        #region Constructor

        public RoutesMapLayer()
        {
            // Initialize runs on every Loaded event, so a layer that is loaded again subscribes
            // its handlers again.
            Loaded += (sender, args) => Initialize();
            _redrawTimer.Tick += (sender, args) =>
            {
                // Stopping first makes each tick start exactly one redraw thread.
                _redrawTimer.Stop();
                StartRedrawThread();
            };
        }

        #endregion

        #region Private Methods
        private void Initialize()
        {
            if (ParentMap == null) { return; }

            ParentMap.ViewportChanged += (sender, args) => Redraw();
            IsVisibleChanged += (sender, args) => Redraw();

            WeakEventManager<CurrentConfiguration, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance, "PropertyChanged",
                (sender, args) =>
                {
                    // Only map-mode changes affect this layer. The redraw is posted to the
                    // dispatcher because the event may be raised off the UI thread.
                    if ("MapModeType" != args.PropertyName)
                    {
                        return;
                    }

                    Dispatcher.BeginInvoke(new Action(() => Redraw()));
                });
        }

        /// <summary>
        /// May be called from any thread. It reposts itself to the dispatcher, so Children and the
        /// timer are touched only on the UI thread.
        /// </summary>
        private void Redraw()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(Redraw));
                return;
            }

            // A hidden layer drops its image and arguments and stops the timer, so no pending tick
            // draws it again.
            if (!IsVisible)
            {
                Children.Clear();
                _lastImageArguments = null;
                _drawingQueue.SetParameters(null);
                _redrawTimer.Stop();
                return;
            }

            // With an image already shown, a view change is handled cheaply by transforming that
            // image from its captured center and zoom to the current ones; the real redraw follows
            // on the timer. With no image there is nothing to transform, so drawing starts at
            // once.
            if (0 < Children.Count && null != _lastImageArguments)
            {
                Transform transform = MapLayerAuxiliary.GetTransformForImage(
                    ParentMap.ViewportTransform,
                    ParentMap.MapTransform,
                    _lastImageArguments, new DrawFleetArguments
                    {
                        MapCenter = ParentMap.Center,
                        MapZoom = ParentMap.ZoomLevel
                    });

                foreach (UIElement child in Children)
                {
                    if (!(child is TileCursor))
                    {
                        child.RenderTransform = transform;
                    }
                }
            }
            else
            {
                StartRedrawThread();
                return;
            }

            _redrawTimer.Start();
        }

        /// <summary>
        /// Must run on the UI thread, because it reads the Routes property, Children and ParentMap.
        /// Both early exits clear the layer: one when there are no routes at all, the other when no
        /// route is visible with a route model and a route.
        /// </summary>
        private void StartRedrawThread()
        {
            #region Checking for non-critical errors
            List<RouteViewModel> listAllRoutes = new List<RouteViewModel>();
            List<BindingList<RouteViewModel>> routes = Routes;

            if (null != routes)
            {
                foreach (BindingList<RouteViewModel> list in routes)
                {
                    listAllRoutes.AddRange(list);
                }
            }

            if (listAllRoutes.Count < 1)
            {
                Children.Clear();
                _lastImageArguments = null;
                _drawingQueue.SetParameters(null);
                return;
            }

            // Waypoints are copied into plain InternalRoute objects, so the drawing thread reads
            // only these copies and never the view models.
            List<InternalRoute> routeList = new List<InternalRoute>();
            foreach (RouteViewModel viewModel in listAllRoutes)
            {
                if (viewModel.IsRouteVisible && viewModel.RouteModel != null && viewModel.RouteModel.Route != null)
                {
                    routeList.Add(new InternalRoute
                    {
                        IsHighlightd = viewModel.IsHighlighted,
                        Waypoints = viewModel.RouteModel.Route.Waypoints.Select(w => new InternalWaypoint { Location = w.Position, IsGreatCircle = w.IsGreatCircle }).ToList()
                    });
                }
            }

            if (routeList.Count < 1)
            {
                Children.Clear();
                _lastImageArguments = null;
                _drawingQueue.SetParameters(null);
                return;
            }

            #endregion

            DrawRoutesArguments arguments = new DrawRoutesArguments
            {
                MapTransform = ParentMap.MapTransform,
                ViewportTransform = (MatrixTransform) ParentMap.ViewportTransform.GetCurrentValueAsFrozen(),
                MapBounding = ParentMap.BoundingRect,
                MapCenter = ParentMap.Center,
                MapSize = ParentMap.RenderSize,
                MapZoom = ParentMap.ZoomLevel,
                Routes = routeList
            };
            // The returned id is passed to the thread as its start argument and identifies this
            // request in every later staleness check.
            uint currentId = _drawingQueue.SetParameters(arguments);
            // STA is needed for the WPF visuals and the RenderTargetBitmap created on this thread.
            // IsBackground lets the application exit without waiting for the thread.
            new Thread(DrawingMethod) { ApartmentState = ApartmentState.STA, IsBackground = true }.Start(currentId);
        }
        /// <summary>
        /// Runs on the worker thread. It takes the queue's latest arguments and draws only if they
        /// still carry its own id. It checks CurrentId again after each route, after building the
        /// host, after rendering and once more on the dispatcher, so a newer request makes it stop
        /// at the next check.
        /// </summary>
        private void DrawingMethod(object arg)
        {
            uint currentId = (uint)arg;
            uint id;
            DrawRoutesArguments arguments = _drawingQueue.GetParameters(out id);
            if (arguments == null || arguments.Routes == null || arguments.Routes.Count < 1)
            {
                return;
            }

            if (id != currentId)
            {
                return;
            }

            List<Visual> visuals = new List<Visual>();

            foreach (InternalRoute route in arguments.Routes)
            {
                Visual visual = DrawRoute(route, arguments, route.IsHighlightd);
                if (null != visual)
                {
                    visuals.Add(visual);
                }

                if (_drawingQueue.CurrentId != currentId)
                {
                    return;
                }
            }

            if (visuals.Count < 1)
            {
                return;
            }

            VisualHost visualHost = new VisualHost(visuals);
            if (_drawingQueue.CurrentId != currentId)
            {
                return;
            }

            // The bitmap matches the map's render size at capture time, at 96 DPI, so the screen
            // points from DrawRoute land one to one on its pixels. Freeze lets the dispatcher
            // thread use a bitmap created on this thread.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)arguments.MapSize.Width, (int)arguments.MapSize.Height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visualHost);
            bitmap.Freeze();

            if (_drawingQueue.CurrentId != currentId)
            {
                return;
            }

            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_drawingQueue.CurrentId != currentId)
                {
                    return;
                }

                Image image = new Image
                {
                    Source = bitmap,
                    IsHitTestVisible = false,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };

                // Uses the map's center and zoom at the moment the image is added, so movement
                // after capture is compensated the same way as in Redraw.
                image.RenderTransform = MapLayerAuxiliary.GetTransformForImage(
                    arguments.ViewportTransform, arguments.MapTransform, arguments, new DrawArgumentsBase
                    {
                        MapCenter = ParentMap.Center,
                        MapZoom = ParentMap.ZoomLevel
                    });

                // Places the image above children that keep the default z-index of 0.
                Panel.SetZIndex(image, 1);

                // Walks backward so that removing an element does not shift the indexes still to
                // be visited; TileCursor children stay in place.
                for (int i = Children.Count - 1; 0 <= i; i--)
                {
                    if (!(Children[i] is TileCursor))
                    {
                        Children.RemoveAt(i);
                    }
                }

                Children.Add(image);

                // Recorded only after the image is in place, so Redraw never transforms against
                // the arguments of an image that was not shown.
                _lastImageArguments = arguments;
            }));
        }

        private void OnRouteCollectionChanged(object sender, ListChangedEventArgs e)
        {
            Redraw();
        }
        #endregion

        #region Drawing Methods
        /// <summary>
        /// Moves the ListChanged subscriptions from the old inner lists to the new ones, skipping
        /// null lists, so a list that is no longer in the property stops triggering redraws. It
        /// then redraws once.
        /// </summary>
        private static void OnRoutesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RoutesMapLayer l = (RoutesMapLayer) d;
            List<BindingList<RouteViewModel>> oldRoutes = e.OldValue as List<BindingList<RouteViewModel>>;
            if (null != oldRoutes)
            {
                foreach (BindingList<RouteViewModel> list in oldRoutes)
                {
                    if (null != list)
                    {
                        list.ListChanged -= l.OnRouteCollectionChanged;
                    }
                }
            }

            List<BindingList<RouteViewModel>> newRoutes = e.NewValue as List<BindingList<RouteViewModel>>;
            if (null != newRoutes)
            {
                foreach (BindingList<RouteViewModel> list in newRoutes)
                {
                    if (null != list)
                    {
                        list.ListChanged += l.OnRouteCollectionChanged;
                    }
                }
            }

            l.Redraw();
        }

        /// <summary>
        /// Draws one route into a DrawingVisual in screen coordinates. Each leg is built, skipped
        /// if it misses the view, split into pieces by GeoTools and added as open path figures. The
        /// path is then stroked, and every waypoint gets a circle on top.
        /// </summary>
        private static Visual DrawRoute(InternalRoute route, DrawArgumentsBase arguments, bool isHighlighted)
        {
            LocationRect l = arguments.MapBounding;
            // The view's longitudes are normalized to -180..180. When the original width is
            // positive but the normalized width falls below 1e-10, West is set 1e-10 degrees past
            // East, so the intersection test below has a non-degenerate rect.
            LocationRect bounding = new LocationRect(l.North, MapGeoTools.MapLongitudeTo180_180(l.West), l.South,
                MapGeoTools.MapLongitudeTo180_180(l.East));
            if (0 < l.Width && bounding.Width < 0.0000000001)
            {
                bounding.West = MapGeoTools.MapLongitudeTo180_180(bounding.East + 0.0000000001);
            }

            DrawingVisual result = new DrawingVisual();
            Brush routeStroke = new SolidColorBrush(CurrentConfiguration.Instance.ColorTable.GetColor(isHighlighted
                ? FeatureType.HighlightedRoute : FeatureType.Route));
            Brush highlightedStroke = isHighlighted
                ? new SolidColorBrush(
                    CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.HighlightedRouteStroke))
                : null;
            Brush vertexFill = new SolidColorBrush(CurrentConfiguration.Instance.ColorTable.GetColor(
                isHighlighted ? FeatureType.HighlightedRouteWaypointFill : FeatureType.RouteWaypointFill));

            using (DrawingContext context = result.RenderOpen())
            {
                if (1 < route.Waypoints.Count)
                {
                    List<PathFigure> routePathFigures = new List<PathFigure>();
                    for (int i = 1; i < route.Waypoints.Count; i++)
                    {
                        List<Location> inputLeg;
                        // The flag on a leg's first waypoint decides its shape: a straight
                        // two-point leg, or points generated along the great circle to the next
                        // waypoint.
                        if (!route.Waypoints[i - 1].IsGreatCircle)
                        {
                            inputLeg = new List<Location>();
                            inputLeg.Add(route.Waypoints[i - 1].Location);
                            inputLeg.Add(route.Waypoints[i].Location);
                        }
                        else
                        {
                            inputLeg = MapGeoTools.GenerateGreatCircle(route.Waypoints[i - 1].Location, route.Waypoints[i].Location, true);
                        }

                        List<Location> flattenLeg = inputLeg;

                        LocationRect flattenBounding = MapGeoTools.CalculateBounding(flattenLeg);

                        // A leg whose own bounds miss the view is skipped, but its waypoints are
                        // still drawn below.
                        if (!bounding.IsIntersect(flattenBounding))
                        {
                            continue;
                        }

                        List<Location> legCoordinates = GeoTools.FlattenLegLocations(flattenLeg);
                        LocationRect boundingRect = new LocationRect(new List<Location> { legCoordinates[0], legCoordinates[legCoordinates.Count - 1] });

                        // CorrectLegCoordinates receives the raw view rect l rather than the
                        // normalized one and can return several pieces. Each piece becomes its own
                        // open figure (the false argument), so no line joins two pieces.
                        IEnumerable<IEnumerable<Location>> legsIterators = GeoTools.CorrectLegCoordinates(
                            l, legCoordinates, boundingRect);

                        foreach (IEnumerable<Location> legsIterator in legsIterators)
                        {
                            // Each location goes through MapTransform to map coordinates, then
                            // through the captured ViewportTransform to screen points.
                            List<Point> legSegment = legsIterator.Select(loc => arguments.ViewportTransform.Transform(arguments.MapTransform.Transform(loc))).ToList();

                            var figure = new PathFigure(legSegment.First(), legSegment.Skip(1).Select(p => new LineSegment(p, true)), false);
                            routePathFigures.Add(figure);
                        }
                    }

                    var routePathGeometry = new PathGeometry(routePathFigures, FillRule.Nonzero, null);
                    // A highlighted route is stroked twice with the same geometry. The 4-wide
                    // highlight stroke goes down first, and the 2.5-wide route color goes over it,
                    // leaving a 0.75-wide rim on each side.
                    if (isHighlighted)
                    {
                        context.DrawGeometry(null, new Pen(highlightedStroke, 4) { MiterLimit = 1 },
                            routePathGeometry);

                        context.DrawGeometry(null, new Pen(routeStroke, 2.5) { MiterLimit = 1 },
                            routePathGeometry);
                    }
                    else
                    {
                        context.DrawGeometry(null, new Pen(routeStroke, 2) { MiterLimit = 1 },
                            routePathGeometry);
                    }
                }

                // Waypoint circles of radius 4 are drawn after the path so they sit on top. Unlike
                // legs they are not filtered by the view; each is placed through
                // TryToPutLocationToRect with l. A route with one waypoint gets only its circle.
                foreach (InternalWaypoint waypoint in route.Waypoints)
                {
                    Location location = GeoTools.TryToPutLocationToRect(l, waypoint.Location);
                    Point p = arguments.ViewportTransform.Transform(arguments.MapTransform.Transform(location));
                    context.DrawEllipse(vertexFill, new Pen(routeStroke, 2) { MiterLimit = 1 }, p, 4, 4);
                }

            }

            return result;
        }
        #endregion

        #region Internal Data Arguments Classes
        /// <summary>
        /// Snapshot handed to the drawing thread: the map state from DrawArgumentsBase plus the
        /// copied routes.
        /// </summary>
        private class DrawRoutesArguments : DrawArgumentsBase
        {
            public List<InternalRoute> Routes { get; set; }
        }

        /// <summary>
        /// Plain copy of one visible route. IsHighlightd selects the highlighted colors and the
        /// double stroke in DrawRoute.
        /// </summary>
        private class InternalRoute
        {
            public List<InternalWaypoint> Waypoints { get; set; }
            public bool IsHighlightd { get; set; }
        }

        /// <summary>
        /// IsGreatCircle describes the leg that starts at this waypoint.
        /// </summary>
        private class InternalWaypoint
        {
            public Location Location { get; set; }
            public bool IsGreatCircle { get; set; }
        }
        #endregion
    }
}
