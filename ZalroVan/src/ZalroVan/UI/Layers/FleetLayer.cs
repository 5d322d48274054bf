/*
 * Draws the tracked fleet over a map as one bitmap rendered off the UI thread, and highlights the
 * vessel under the cursor with a tooltip. Redraw either re-transforms the existing bitmap to
 * follow a panned or zoomed map and arms a 200 ms timer, or starts rendering at once.
 * StartRedrawThread snapshots the map and the filtered vessels into a DrawFleetArguments,
 * registers it with the drawing queue and spawns a thread that runs DrawFleet. Each thread checks
 * the queue's current id, so only the newest render reaches the screen, where it replaces the old
 * image and becomes _lastImageArguments. Mouse handlers hit-test against the screen points
 * recorded in that snapshot, so highlighting needs a finished render.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using MapControl;
using ZalroVan.Auxiliary;
using GeoTools = ZalroVan.Auxiliary.GeoTools;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controllers;
using ZalroVan.UI.Converters;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// Map layer whose children are the fleet image at z-index 1 and, when present, the highlight
    /// element at z-index 2.
    /// </summary>
    class FleetLayer : MapLayer
    {
        /// <summary>
        /// A change triggers Redraw; GetVessels applies the state's FilterFunc to decide which
        /// vessels are rendered and which one can get a tooltip.
        /// </summary>
        public static readonly DependencyProperty FleetFilterStateProperty =
            DependencyProperty.Register("FleetFilterState", typeof(Controllers.FleetFilterState), typeof(FleetLayer),
                new PropertyMetadata(null, OnFleetFilterStateChanged));

        public FleetFilterState FleetFilterState
        {
            get { return (FleetFilterState)GetValue(FleetFilterStateProperty); }
            set { SetValue(FleetFilterStateProperty, value); }
        }

        /// <summary>
        /// Executed with the highlighted vessel's integer id when the map is clicked; while it is
        /// null, clicks do nothing.
        /// </summary>
        public static readonly DependencyProperty SelectVesselCommandProperty =
          DependencyProperty.Register("SelectVesselCommand", typeof(ICommand), typeof(FleetLayer),
              new PropertyMetadata(null));

        public ICommand SelectVesselCommand
        {
            get { return (ICommand)GetValue(SelectVesselCommandProperty); }
            set { SetValue(SelectVesselCommandProperty, value); }
        }


        /// <summary>
        /// Debounces full renders: Redraw starts it after cheaply re-transforming the existing
        /// image, and its tick stops it and starts one render.
        /// </summary>
        private readonly DispatcherTimer _redrawTimer = new DispatcherTimer
        {
            Interval = new TimeSpan(0, 0, 0, 0, 200)
        };

        /// <summary>
        /// Hands the newest DrawFleetArguments to drawing threads; the id from SetParameters and
        /// its CurrentId tell each thread whether a newer request has replaced it.
        /// </summary>
        private readonly DrawingQueue<DrawFleetArguments> _drawingQueue = new DrawingQueue<DrawFleetArguments>();

        public FleetLayer()
        {
            // Initialize runs on Loaded because it needs ParentMap and does nothing while that is
            // null.
            Loaded += (sender, args) =>
            {
                Initialize();
            };

            _redrawTimer.Tick += (sender, args) =>
            {
                _redrawTimer.Stop();
                StartRedrawThread();
            };
        }

        /// <summary>
        /// Wires map, configuration and visibility events to redraws and mouse handling, then draws
        /// once; without a parent map it subscribes to nothing.
        /// </summary>
        public void Initialize()
        {
            if (ParentMap != null)
            {
                ParentMap.ViewportChanged += (sender, args) =>
                {
                    Redraw();
                };

                // The weak event managers let the long-lived configuration singletons raise events
                // here without keeping the layer alive.
                WeakEventManager<Configurations.UserConfigurationManager, Configurations.UserConfigurationManager.FleetInfo>
                    .AddHandler(Configurations.UserConfigurationManager.Instance, "FleetUpdated", (sender, info) =>
                    {
                        Redraw();
                    });

                WeakEventManager<Configurations.CurrentConfiguration, PropertyChangedEventArgs>
                    .AddHandler(Configurations.CurrentConfiguration.Instance, "PropertyChanged", (sender, args) =>
                    {
                        // Only the map mode matters here, because DrawFleet uses it to decide
                        // whether symbols and names get shadows.
                        if (args.PropertyName != "MapModeType")
                            return;
                        Dispatcher.BeginInvoke(new Action(Redraw));
                    });

                WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>
                    .AddHandler(CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged", (sender, args) =>
                    {
                        // This setting turns crown colouring off in GetVesselCrownColor, so the
                        // image must be rebuilt.
                        if (args.PropertyName != "IsNotUseTrackColouring")
                            return;
                        Dispatcher.BeginInvoke(new Action(Redraw));
                    });

                IsVisibleChanged += (sender, args) =>
                {
                    // Hiding discards the image; showing rebuilds it from scratch, since Children
                    // is now empty and Redraw takes the immediate-render path.
                    Children.Clear();

                    if (((bool)args.NewValue))
                    {
                        Redraw();
                    }
                    else
                    {
                        RemoveHighlight();
                    }
                };

                ParentMap.MouseMove += OnMouseMove;
                ParentMap.MouseLeave += (sender, args) =>
                {
                    // Контролл карты содержит обработку режима перетаскивания.
                    // И ушедший от нас курсор при перетаскивании карты уже не является проблемой.
                    if (MouseButtonState.Pressed == args.LeftButton)
                        return;
                    RemoveHighlight();
                };
                // A click selects whichever vessel is highlighted at that moment.
                ParentMap.MouseLeftButtonClick += (sender, args) =>
                {
                    OnMouseClick();
                };

                Redraw();
            }
        }

        /// <summary>
        /// Keeps the image in step with the map. If an image exists, it is moved and scaled at once
        /// from the viewport of its render to the current centre and zoom, and the timer schedules
        /// a fresh render; if none exists, a render starts immediately with no delay.
        /// </summary>
        private void Redraw()
        {
            // Handlers may fire off the dispatcher thread; the call is reposted there because
            // Children and ParentMap belong to the UI thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(Redraw));
                return;
            }

            // The unfiltered fleet serves only as a null check here; filtering happens later in
            // GetVessels.
            var vessels = UserConfigurationManager.Instance.GetFleet();
            if (ParentMap == null || this.Visibility != Visibility.Visible || vessels == null)
            {
                Children.Clear();
                RemoveHighlight();

                // Clearing the snapshot stops hit-testing against vessels that are no longer
                // drawn, and it sends the next Redraw down the immediate-render path.
                _lastImageArguments = null;
                return;
            }

            if (Children.Count > 0 && _lastImageArguments != null)
            {
                // Only the centre and zoom of the target are filled; GetTransformForImage compares
                // them with the snapshot to shift and scale the old bitmap.
                var newTransform = MapLayerAuxiliary.GetTransformForImage(ParentMap.ViewportTransform, ParentMap.MapTransform, _lastImageArguments,
                    new DrawFleetArguments()
                    {
                        MapCenter = ParentMap.Center,
                        MapZoom = ParentMap.ZoomLevel
                    });
                foreach (UIElement image in Children)
                {
                    image.RenderTransform = newTransform;
                }
            }
            else
            {
                StartRedrawThread();
                return;
            }

            // перерисовывать картинку текущих положений судов раз в 200 мс не чаще.
             _redrawTimer.Start();
        }

        /// <summary>
        /// Captures on the UI thread everything a render needs, then starts the drawing thread with
        /// the id the queue gave this request.
        /// </summary>
        private void StartRedrawThread()
        {
            var vessels = GetVessels();
            if (vessels == null)
                return;

            // Обновление положения может происходить многократно до окончания рисования, поэтому запоминаем состояние последнего обновления.
            var vesselStatesUpdate = vessels.Where(vesselModel => vesselModel.Vessel.Position != null)
                .Select(vesselModel =>
                    new Tuple<int, TrackPoint, string, Color?>(vesselModel.Vessel.Id.GetValueOrDefault(),
                        vesselModel.Vessel.Position, vesselModel.Vessel.Name, GetVesselCrownColor(vesselModel.Vessel)));
            // Vessels without a position are skipped, and each of the rest becomes a tuple of id
            // (0 when missing), position, name and crown colour. That query is deferred LINQ, so
            // it is enumerated only when DrawFleet walks it on the drawing thread. The viewport
            // transform is frozen so that thread can read it.
            var arguments = new DrawFleetArguments()
                {
                    MapTransform = ParentMap.MapTransform,
                    ViewportTransform = (MatrixTransform)ParentMap.ViewportTransform.GetCurrentValueAsFrozen(),
                    MapBounding = ParentMap.BoundingRect,
                    VesselPositions = vesselStatesUpdate,
                    MapCenter = ParentMap.Center,
                    MapSize = ParentMap.RenderSize,
                    MapZoom = ParentMap.ZoomLevel,
                };

            // The returned id names this request; any later SetParameters call makes it outdated.
            uint executionId = _drawingQueue.SetParameters(arguments);
            // An STA apartment is required to create WPF visuals and a RenderTargetBitmap on this
            // thread; IsBackground keeps the thread from holding the process open.
            var thread = new Thread(FleetDrawingMethod) {ApartmentState = ApartmentState.STA, IsBackground = true};
            thread.Start(executionId);

        }

        /// <summary>
        /// Runs on its own STA thread, and its argument is the request id. It stops whenever the
        /// queue has moved on to a newer request: before drawing, before rasterizing, before
        /// posting and again on the UI thread. This way an outdated bitmap never replaces a newer
        /// one.
        /// </summary>
        private void FleetDrawingMethod(object arg)
        {
            var currentId = (uint) arg;
            uint id;
            // The parameters read back are always the newest; if their id is not this thread's, a
            // later request owns them and this thread quits.
            DrawFleetArguments arguments = _drawingQueue.GetParameters(out id);
            if (id != currentId)
            {
                return;
            }

            RenderTargetBitmap bitmap;
            List<VesselVisualInfo> coordinates = new List<VesselVisualInfo>();
            // DrawFleet fills coordinates with the screen point of every drawn vessel, and these
            // are kept in arguments for hit-testing later.
            using (var visual = DrawFleet(arguments.MapBounding, new Rect(arguments.MapSize),arguments.ViewportTransform, arguments.MapTransform, arguments.VesselPositions,
                coordinates))
            {
                arguments.VesselVisualInfo = coordinates;

                if (_drawingQueue.CurrentId != currentId)
                {
                    return;
                }

                // The bitmap matches the map's size at 96 DPI, one pixel per device-independent
                // unit, so the recorded screen points line up with its pixels.
                bitmap = new RenderTargetBitmap((int)arguments.MapSize.Width, (int)arguments.MapSize.Height, 96, 96, PixelFormats.Pbgra32);
                bitmap.Render(visual);
                // Freezing lets the bitmap be handed over to the UI thread.
                bitmap.Freeze();
            }

            if (_drawingQueue.CurrentId != currentId)
                return;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_drawingQueue.CurrentId != currentId)
                    return;

                var image = new Image
                {
                    Source = bitmap,
                    IsHitTestVisible = false,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                };
                // The map may have moved while rendering ran; this transform carries the image
                // from the render-time viewport to the current centre and zoom.
                image.RenderTransform = MapLayerAuxiliary.GetTransformForImage(arguments.ViewportTransform, arguments.MapTransform, arguments,
                    new DrawFleetArguments()
                    {
                        MapCenter = ParentMap.Center,
                        MapZoom = ParentMap.ZoomLevel
                    });
                // Z-index 1 keeps the fleet image under the highlight, which uses 2.
                SetZIndex(image, 1);

                // Заменяем старый рисунок новым.
                Children.Clear();
                Children.Add(image);
                // и запоминаем его параметры.
                _lastImageArguments = arguments;

                // Перерисовать выделение
                HighlightVesselOnMousePosition(_lastMousePoint);
            }));
        }

        /// <summary>
        /// Builds one host visual with a symbol and a name for each vessel inside the map bounds,
        /// and refills vesselVisualInfo with the screen point of each vessel drawn. It is static
        /// and takes all map state as arguments, so it can run on a drawing thread. Symbols are
        /// placed in a first pass and names in a second, so every symbol rectangle is already in
        /// the list handed to DrawVesselName. Vessels outside the bounds appear in neither the
        /// visual nor vesselVisualInfo.
        /// </summary>
        public static VisualHost DrawFleet(LocationRect mapBounding, Rect viewportRect,
            MatrixTransform viewportTransform, MapTransform mapTransform,
            IEnumerable<Tuple<int, TrackPoint, string, Color?>> vesselPositions, List<VesselVisualInfo> vesselVisualInfo)
        {
            // The list is an output and is rebuilt on every call.
            vesselVisualInfo.Clear();

            // Проверять принадлежность точки границам карты лучше без переноса долготы
            var boundingWithoutLongitudeCorrection = new LocationRect(mapBounding.North,
                GeoTools.MapLongitudeTo180_180(mapBounding.West), mapBounding.South,
                GeoTools.MapLongitudeTo180_180(mapBounding.East));
            // When the map has width but the normalised west and east coincide, West is moved
            // 1E-10 past East so the test rectangle does not collapse to nothing.
            if (0 < mapBounding.Width && boundingWithoutLongitudeCorrection.Width < 1E-10)
            {
                // выход за точность представления числа с плавающей точкой.
                boundingWithoutLongitudeCorrection.West = GeoTools.MapLongitudeTo180_180(
                    boundingWithoutLongitudeCorrection.East + 1E-10);
            }



            var children = new List<Visual>();

            var vesselColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.Vessel);
            // The shadow is the vessel colour at half brightness with the same alpha; for example,
            // RGB 200, 100, 50 gives 100, 50, 25.
            var vesselShadowColor = Color.FromArgb(vesselColor.A, (byte)(vesselColor.R / 2), (byte)(vesselColor.G / 2), (byte)(vesselColor.B / 2));

            var drawnNames = new List<Rect>();
            // Shadows are drawn only in the nautical and aerial-with-labels map modes.
            var isShowShadow = CurrentConfiguration.Instance.MapModeType == MapModeType.Nautical || MapModeType.AerialWithLabels == CurrentConfiguration.Instance.MapModeType;

            // One cache is shared by all vessel symbols in this call.
            var vesselDrawCache = new VesselDrawingHelper.VesselDrawCache();
            foreach (var vesselPosition in vesselPositions)
            {
                // A missing latitude or longitude reads as 0, and the longitude is normalised
                // before the bounds test.
                var positionLocation = new Location(vesselPosition.Item2.Latitude.GetValueOrDefault(), GeoTools.MapLongitudeTo180_180(vesselPosition.Item2.Longitude.GetValueOrDefault()));

                if (boundingWithoutLongitudeCorrection.IsContain(positionLocation))
                {
                    // After the test, the location is moved into the map's own uncorrected bounds,
                    // then projected to a screen point through the map and viewport transforms.
                    positionLocation = GeoTools.TryToPutLocationToRect(mapBounding, positionLocation);
                    var point = viewportTransform.Transform(mapTransform.Transform(positionLocation));

                    children.Add(VesselDrawingHelper.CreateVesselDrawingVisualElement(vesselPosition.Item2, point, vesselColor, vesselShadowColor, isShowShadow, vesselPosition.Item4, vesselDrawCache));

                    // The symbol's rectangle, centred on the point, is added to drawnNames so that
                    // names placed later can be checked against it.
                    drawnNames.Add(new Rect(new Point(point.X - VesselDrawingHelper.VesselSymbolWidth / 2, point.Y - VesselDrawingHelper.VesselSymbolHeight / 2), new Size(VesselDrawingHelper.VesselSymbolWidth, VesselDrawingHelper.VesselSymbolHeight)));

                    // The screen point and name are kept for the name pass and for mouse
                    // hit-testing.
                    vesselVisualInfo.Add(new VesselVisualInfo()
                    {
                        VesselId = vesselPosition.Item1,
                        CrownColor = vesselPosition.Item4,
                        TrackPoint = vesselPosition.Item2,
                        MapPoint = point,
                        VesselName = vesselPosition.Item3
                    });
                }
            }

            foreach (var visualInfo in vesselVisualInfo)
            {
                var point = visualInfo.MapPoint;
                var vesselName = visualInfo.VesselName;

                // Starting from null lets DrawVesselName choose the side, and the chosen side is
                // stored so a highlight draws the name in the same place. When no name visual
                // comes back, IsNameOnRightSide stays null.
                bool? nameOnRight = null;
                var visualElement = VesselDrawingHelper.DrawVesselName(point, vesselName, viewportRect, vesselColor, isShowShadow, drawnNames, ref nameOnRight);
                if (visualElement != null)
                {
                    children.Add(visualElement);
                    visualInfo.IsNameOnRightSide = nameOnRight;
                }
            }
            var visual = new VisualHost(children);
            SetZIndex(visual, 1);
            return visual;
        }

        /// <summary>
        /// Snapshot of the render currently on screen, including the screen points of its vessels;
        /// null when nothing is drawn.
        /// </summary>
        private DrawFleetArguments _lastImageArguments = null;

        /// <summary>
        /// Hit-tests on plain moves. With no drawn vessels it only removes the highlight element.
        /// During a left-button drag it drops the highlight once the cursor is more than one pixel,
        /// on either axis, from where the last hit-test ran.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            if (ParentMap == null || this.Visibility != Visibility.Visible)
                return;

            // Stored so that a finished render can re-highlight under the same cursor.
            _lastMousePoint = mouseEventArgs.GetPosition(ParentMap);

            if (_lastImageArguments == null || _lastImageArguments.VesselVisualInfo == null ||
                _lastImageArguments.VesselVisualInfo.Count < 1)
            {
                if (_highlightedVesselElement != null)
                {
                    Children.Remove(_highlightedVesselElement);
                    _highlightedVesselElement = null;
                    _highlightedVesselId = null;
                }
                return;
            }

            if (MouseButtonState.Pressed == mouseEventArgs.LeftButton)
            {
                // уход из зоны подсветки при перетаскивании слоя ?
                if (1 < Math.Abs(_mousePositionForTooltip.X - _lastMousePoint.X) || 1 < Math.Abs(_mousePositionForTooltip.Y - _lastMousePoint.Y))
                {
                    RemoveHighlight();
                }
                return;
            }


            HighlightVesselOnMousePosition(_lastMousePoint);
        }

        /// <summary>
        /// Sends the id only when a vessel is highlighted and a command is bound.
        /// </summary>
        private void OnMouseClick()
        {
            if (_highlightedVesselId.HasValue && SelectVesselCommand!=null)
            {
                SelectVesselCommand.Execute(_highlightedVesselId.Value);
            }
        }

        private static void OnFleetFilterStateChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((FleetLayer)dependencyObject).Redraw();
        }

        /// <summary>
        /// Id, element and tooltip ticket of the current highlight; they are set and cleared
        /// together.
        /// </summary>
        private int? _highlightedVesselId = null;
        private VisualHost _highlightedVesselElement = null;
        private object _highlightedVesselToolTipTicket = null;

        #region Координаты отображённых объектов

        /// <summary>
        /// A squared pixel distance, so the pick radius is 10: dx 6 and dy 8 give 100 and still
        /// hit, while dx 8 and dy 7 give 113 and miss.
        /// </summary>
        const double c_VesselHighlightSqDistance = 100;

        #endregion

        /// <summary>
        /// Starts far off the map so that no vessel is near it before the mouse has moved.
        /// </summary>
        private Point _lastMousePoint = new Point(-128, -128);
        /// <summary>
        /// Where the last hit-test ran; drag handling measures movement from here.
        /// </summary>
        private Point _mousePositionForTooltip;
        /// <summary>
        /// Picks the nearest drawn vessel within the pick radius of mousePosition and, if it
        /// differs from the current highlight, replaces the highlight element and tooltip. It needs
        /// _lastImageArguments with VesselVisualInfo set, and both callers ensure that.
        /// </summary>
        private void HighlightVesselOnMousePosition(Point mousePosition)
        {
            // Получить координаты картинок с судами
            var mapPointToImagePointTransform = MapLayerAuxiliary.GetTransformForImage(ParentMap.ViewportTransform, ParentMap.MapTransform, _lastImageArguments,
                new DrawFleetArguments()
                {
                    MapCenter = ParentMap.Center,
                    MapZoom = ParentMap.ZoomLevel
                });
            // The transform maps points recorded at render time to where the image is now shown,
            // so hit-testing stays correct after panning or zooming without a new render.
            _mousePositionForTooltip = mousePosition;
            VesselVisualInfo vessel = null;
            double minDistance = double.MaxValue;    ///< минимальное расстояние.
            Point pointByTransform = new Point();    ///< Точка (соответствующая мыши).
            foreach (var visualInfo in _lastImageArguments.VesselVisualInfo)
            {
                // преобразуем координаты рисунка
                var transformed = mapPointToImagePointTransform.Transform(visualInfo.MapPoint);

                var dx = mousePosition.X - transformed.X;
                var dy = mousePosition.Y - transformed.Y;
                var distance = dx * dx + dy * dy;
                if (c_VesselHighlightSqDistance < distance)
                {
                    continue;
                }

                // найти самый ближний.
                if (distance < minDistance)
                {
                    // The strict comparison keeps the first of several equally near vessels.
                    vessel = visualInfo;
                    minDistance = distance;
                    pointByTransform = transformed;
                }
            }

            // нет соответствия!
            if (vessel?.VesselId == _highlightedVesselId)
            {
                // проверка на то, что элемент подсветки был удален извне
                if (_highlightedVesselElement != null && !Children.Contains(_highlightedVesselElement))
                {
                    // придётся пересоздать.
                }
                else
                {
                    return;
                }
            }
            // Reached when the picked vessel changed, or when the old element was removed from
            // Children elsewhere; either way the old highlight and its tooltip are removed.
            if (_highlightedVesselElement != null)
            {
                Children.Remove(_highlightedVesselElement);
                _highlightedVesselElement = null;
                _highlightedVesselId = null;

                if (_highlightedVesselToolTipTicket!=null)
                {
                    TooltipSynchronizer.Instance.CloseTooltip(_highlightedVesselToolTipTicket);
                    _highlightedVesselToolTipTicket = null;
                }
            }

            // No vessel in range, so the highlight stays cleared.
            if (vessel == null)
            {
                return;
            }

            // Uses the highlight colour from the table, with the shadow derived the same way as in
            // DrawFleet.
            var vesselColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.HighlighetVessel);
            var vesselShadowColor = Color.FromArgb(vesselColor.A, (byte)(vesselColor.R / 2), (byte)(vesselColor.G / 2), (byte)(vesselColor.B / 2));
            var isShowShadow = CurrentConfiguration.Instance.MapModeType == MapModeType.Nautical || MapModeType.AerialWithLabels == CurrentConfiguration.Instance.MapModeType;

            // The highlight redraws the symbol at the image-adjusted point, without the shared
            // cache.
            var children = new List<Visual>
            {
                VesselDrawingHelper.CreateVesselDrawingVisualElement(vessel.TrackPoint, pointByTransform, vesselColor, vesselShadowColor, isShowShadow, vessel.CrownColor, null)
            };
            var nameOnRight = vessel.IsNameOnRightSide;
            // Reuses the side chosen in the last render, so the name appears on the same side as
            // in the image.
            var nameVisual = VesselDrawingHelper.DrawVesselName(pointByTransform, vessel.VesselName, new Rect(ParentMap.RenderSize), vesselColor, isShowShadow, null, ref nameOnRight);
            children.Add(nameVisual);

            var visual = new VisualHost(children);
            // Z-index 2 puts the highlight above the fleet image.
            SetZIndex(visual, 2);
            Children.Add(visual);
            _highlightedVesselId = vessel.VesselId;
            _highlightedVesselElement = visual;

            // Подходит выделить панельку с информацией
            var vessels = GetVessels();
            // Tooltip data come from the filtered vessel models. The first model whose id matches
            // gets a tooltip, and its ticket is kept so the tooltip can be closed later.
            if (vessels == null)
                return;

            foreach (var vesselModel in vessels)
            {
                if (vesselModel.Vessel.Id.GetValueOrDefault() == _highlightedVesselId)
                {
                    _highlightedVesselToolTipTicket = TooltipSynchronizer.Instance.ShowTooltip(GetZIndex(this), GetVesselTooltip(vesselModel.Vessel), FindResource("TolTipStyle") as Style);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the highlight element and closes its tooltip; when no highlight exists, nothing
        /// changes.
        /// </summary>
        private void RemoveHighlight()
        {
            if (_highlightedVesselElement != null)
            {
                Children.Remove(_highlightedVesselElement);
                _highlightedVesselElement = null;
                _highlightedVesselId = null;
                if (_highlightedVesselToolTipTicket != null)
                {
                    TooltipSynchronizer.Instance.CloseTooltip(_highlightedVesselToolTipTicket);
                    _highlightedVesselToolTipTicket = null;
                }
                // The cursor point is parked far outside the map, so the re-highlight after the
                // next render finds no vessel.
                _lastMousePoint = new Point(int.MinValue, int.MinValue);
            }
        }

        /// <summary>
        /// Returns the fleet narrowed by the filter function when one is set, or null when the
        /// fleet is null.
        /// </summary>
        private IEnumerable<BL.VesselModel> GetVessels()
        {
            var vessels = UserConfigurationManager.Instance.GetFleet();
            var filter = FleetFilterState?.FilterFunc;
            if (filter != null)
                return vessels?.Where(filter);
            return vessels;
        }

        /// <summary>
        /// Builds tooltip content as a grid with label, 5-pixel gap and value columns. The bold
        /// name spans row 0; only when a position exists is there also one row each for report
        /// time, latitude, longitude, speed and course.
        /// </summary>
        private static Grid GetVesselTooltip(VesselBaseDataViewModel vessel)
        {
            var tootTipContainer = new Grid();
            tootTipContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            tootTipContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5)});
            tootTipContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            int iRow = 0;
            tootTipContainer.RowDefinitions.Add(new RowDefinition());
            var vesselNameControl = new TextBlock() { Text = vessel.Name, Margin = new Thickness(3), FontWeight = FontWeights.Bold };
            Grid.SetRow(vesselNameControl, iRow);
            Grid.SetColumn(vesselNameControl, 0);
            Grid.SetColumnSpan(vesselNameControl, 3);
            tootTipContainer.Children.Add(vesselNameControl);

            if (vessel.Position != null)
            {
                var position = vessel.Position;

                // Values are formatted by calling the converters directly, and the report time
                // gets the ShowUTC parameter.
                var items = new List<Tuple<string, string>>
                {
                    Tuple.Create("Report: ",
                        new DateTimeConverter().Convert(position.TimeStamp, null, "ShowUTC", null) as string),
                    Tuple.Create("Latitude: ",
                        new LatitudeConverter().Convert(position.Latitude, null, null, null) as string),
                    Tuple.Create("Longitude: ",
                        new LongitudeConverter().Convert(position.Longitude, null, null, null) as string),
                    Tuple.Create("Speed: ",
                        new SpeedConverter().Convert(position.Speed, null, null, null) as string),
                    Tuple.Create("Course: ",
                        new CourseConverter().Convert(position.Course, null, null, null) as string)
                };
                foreach (var item in items)
                {
                    tootTipContainer.RowDefinitions.Add(new RowDefinition());
                    // The row index advances before use, so data rows start at 1, under the name.
                    iRow++;

                    var labelControl = new TextBlock() { Text = item.Item1 };
                    Grid.SetRow(labelControl, iRow);
                    Grid.SetColumn(labelControl, 0);
                    tootTipContainer.Children.Add(labelControl);
                    var valueControl = new TextBlock() { Text = item.Item2, TextAlignment = TextAlignment.Left, HorizontalAlignment = HorizontalAlignment.Left };
                    Grid.SetRow(valueControl, iRow);
                    Grid.SetColumn(valueControl, 2);
                    tootTipContainer.Children.Add(valueControl);
                }
            }

            return tootTipContainer;
        }

        /// <summary>
        /// Returns the colour of the speed range the current speed falls in, or null when track
        /// colouring is off or any needed data is missing or inactive. Items are read as ascending
        /// by RangeStart: the first item whose start exceeds the speed ends the search, and the
        /// item before it wins. With starts 0, 5 and 10, speed 7 stops at the third item and
        /// returns the second item's colour, while speed 12 passes all of them and gets the last
        /// colour.
        /// </summary>
        public static Color? GetVesselCrownColor(VesselBaseDataViewModel vessel)
        {
            if (CurrentConfiguration.Instance.SettingsToolsState.IsNotUseTrackColouring)
                return null;
            if (vessel == null)
                return null;
            if (vessel.Position == null)
                return null;
            if (vessel.SpeedRangeInfo == null)
                return null;
            if (!vessel.SpeedRangeInfo.IsActive)
                return null;
            if (vessel.SpeedRangeInfo.RangeItems == null)
                return null;
            if (vessel.SpeedRangeInfo.RangeItems.Length < 1)
                return null;

            // The first item's start is never compared, so any speed below the second start, even
            // one under the first, gets the first colour.
            for (int i = 1; i < vessel.SpeedRangeInfo.RangeItems.Length; i++)
            {
                var speed = vessel.Position.Speed;
                var speedStart = vessel.SpeedRangeInfo.RangeItems[i].RangeStart;
                if (speed < speedStart)
                {
                    return ColorTools.IntToColor(vessel.SpeedRangeInfo.RangeItems[i - 1].RangeColor);
                }
            }

            var lastColor = vessel.SpeedRangeInfo.RangeItems.Last().RangeColor;
            return ColorTools.IntToColor(lastColor);
        }
    }

    /// <summary>
    /// Snapshot for one render. The base holds the transforms, bounds, size, centre and zoom;
    /// VesselPositions is the input, and DrawFleet fills VesselVisualInfo.
    /// </summary>
    class DrawFleetArguments : DrawArgumentsBase
    {
        /// <summary>
        /// Tuples of vessel id, track point, name and crown colour.
        /// </summary>
        public IEnumerable<Tuple<int, TrackPoint, string, Color?>> VesselPositions { get; set; }
        public List<VesselVisualInfo> VesselVisualInfo { get; set; }
    }

    /// <summary>
    /// Per drawn vessel, what a highlight and tooltip need, as recorded by DrawFleet.
    /// </summary>
    class VesselVisualInfo
    {
        public int VesselId { get; set; }
        public TrackPoint TrackPoint { get; set; }
        public Color? CrownColor { get; set; }
        public string VesselName { get; set; }

        /// <summary>
        /// A screen point in the render's pixel space, not a geographic location.
        /// </summary>
        public Point MapPoint { get; set; }
        public bool? IsNameOnRightSide { get; set; }
    }
}
