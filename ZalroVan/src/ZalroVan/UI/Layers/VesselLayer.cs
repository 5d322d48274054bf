/*
 * Draws one vessel's track, current-position marker, name label and active passage plan route into
 * a single bitmap on a map layer, and shows hover tooltips for the marker and for track points.
 * Changes to the viewport, data context, view model and configuration all end in Redraw on the UI
 * thread. Redraw either clears the layer, shifts the previous bitmap with a transform and starts a
 * 200 ms timer, or starts a full redraw at once. StartRedrawThread copies the map transforms and
 * vessel data into DrawVesselArguments, registers them with the DrawingQueue and runs
 * VesselDrawMethod on a background STA thread, which stops at several checkpoints once the queue's
 * CurrentId has moved on. The finished bitmap is frozen and posted back to the dispatcher, and its
 * arguments become _lastImageArguments, which Redraw reuses for shifting and OnMouseMove for hit
 * testing, while FilterPoints and ConstructTrackCurvePathGeometry split the track into coloured,
 * wrap-aware curves.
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
using MapControl;
using ZalroVan.BL;
using ZalroVan.BL.Routes;
using ZalroVan.BL.VesselsData;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Converters;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models;
using Api = ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// Слой для отображения на карте данных о движении одного судна
    /// </summary>
    internal class VesselLayer : MapLayer
    {
        #region параметры для отрисовки

        // класс, содержащий данные параметров для рисования
        class DrawVesselArguments : DrawArgumentsBase
        {
            /// <summary>
            /// Snapshot built on the UI thread in StartRedrawThread; the drawing thread then fills
            /// in VesselSymbolMapPoint and VesselTrackMapPoints, and once the bitmap is shown
            /// OnMouseMove reads the same object through _lastImageArguments.
            /// </summary>
            public VesselVisualInfo VesselVisualInfo { get; set; }
        }
        // данные судна, необходимые для рисования
        class VesselVisualInfo
        {
            // последняя позиция судна
            public TrackPoint LastPosition { get; set; }
            // название судна
            public string VesselName { get; set; }
            // трек судна
            public List<TrackPoint> VesselTrack { get; set; }
            // цветовые диапазоны для раскраски трека судна
            public ISpeedRangeItem[] SpeedRangeItems { get; set; }
            // координата маркера судна в координатах контринутиа
            public Point VesselSymbolMapPoint { get; set; }
            // координаты сегментов трека судна в координатах континента
            public List<Tuple<Point, TrackPoint>> VesselTrackMapPoints { get; set; }
            // цвет маркера судна
            public Color? CrownColor { get; set; }
            // маршрут активного плана перехода
            public IRoute ActivePassagePlansRoute { get; set; }
        }

        #endregion параметры для отрисовки

        // вспомогательный класс для фильтрации большого расстояния между соседними точками, не определенными во времени (например, искусственно добавленные точки для MarineTraffic) 
        private class LegFilter
        {
            /// <summary>
            /// Returns true when the two timestamps lie more than 24 hours apart, in either order.
            /// A missing timestamp counts as default(DateTime), so a point without a time next to a
            /// dated point usually makes the leg skipped. Example: 10:00 on one day and 11:00 the
            /// next day are 25 hours apart and the leg is skipped, while exactly 24 hours is kept.
            /// </summary>
            public bool IsLegSkipped(TrackPoint point1, TrackPoint point2)
            {
                // Subtracts the earlier time from the later one so the span is never negative,
                // which gives the absolute difference.
                var time = point1.TimeStamp.GetValueOrDefault() <= point2.TimeStamp.GetValueOrDefault() ? point2.TimeStamp.GetValueOrDefault() - point1.TimeStamp.GetValueOrDefault() : point1.TimeStamp.GetValueOrDefault() - point2.TimeStamp.GetValueOrDefault();
                return time.TotalHours > 24;
            }
        }
        // вспомогательные цвета, вместо цвета из диапазонов скоростей
        private enum ConstColorIndices
        {
            /// <summary>
            /// Без цвета
            /// </summary>
            NoColor = -1,
            /// <summary>
            /// Для dummy сегментов трека
            /// </summary>
            // ReSharper disable once InconsistentNaming
            Dummy = -2
        }

        // аргументы последней отрисовки
        private DrawVesselArguments _lastImageArguments;
        // очередь задач отрисовки
        private readonly DrawingQueue<DrawVesselArguments> _drawingQueue = new DrawingQueue<DrawVesselArguments>();
        // интервал таймера обновления картинки
        private readonly System.Windows.Threading.DispatcherTimer _redrawTimer = new System.Windows.Threading.DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0, 200) };

        // для тултипа: координаты мыши на честе карты
        private Point _mousePositionForTooltip;
        // для тултипа: указатель на закрытие тултипа
        private object _toolTipTicket;
        // для тултипа: экземпляр, на который наведен курсор
        private TrackPoint _pointForTooltip;
        // расстояние указателя от tooltip-объекта
        private const double TooltipSqDistance = 10d*10;

        // конструктор
        public VesselLayer()
        {
            // Subscriptions are made on Loaded because Initialize does nothing while ParentMap is
            // null.
            Loaded += (sender, args) => Initialize();
            // таймер обновления слоя
            _redrawTimer.Tick += (sender, args) =>
            {
                // The timer works as a one-shot: Tick stops it before the full redraw, so Redraw
                // has to start it again after each shift of the old bitmap.
                _redrawTimer.Stop();
                StartRedrawThread();
            };
        }

        /// <summary>
        /// Запуск слоя
        /// </summary>
        public void Initialize()
        {
            // Without a parent map there is nothing to subscribe to, and the layer stays empty
            // until a later Loaded call finds one.
            if (null == ParentMap)
                return;

            // Every viewport change goes through Redraw, which shifts the existing bitmap before
            // the full rebuild.
            ParentMap.ViewportChanged += (sender, args) => Redraw();
            // Mouse moves are taken from the parent map because the rendered image is created with
            // IsHitTestVisible set to false.
            ParentMap.MouseMove += OnMouseMove;

            // изменение привязки к судну
            DependencyPropertyChangedEventHandler onDataContextChanged = (sender, args) =>
            {
                // Unsubscribes from the previous view model and its details before subscribing to
                // the new ones, so only one VesselViewModel and one VesselDetailsViewModel at a
                // time can trigger redraws.
                var previousVesselModel = args.OldValue as VesselViewModel;
                if (null != previousVesselModel)
                    previousVesselModel.PropertyChanged -= OnVesselViewModelPropertyChanged;

                if (null != _previousVesselDetail)
                {
                    _previousVesselDetail.PropertyChanged -= OnVesselDetailPropertyChanged;
                    _previousVesselDetail = null;
                }

                var vesselModel = args.NewValue as VesselViewModel;
                if (null != vesselModel)
                {
                    vesselModel.PropertyChanged += OnVesselViewModelPropertyChanged;
                    // Details are optional; when they are absent only the view model is
                    // subscribed, and OnVesselViewModelPropertyChanged attaches to the details
                    // once VesselModel changes.
                    if (null != vesselModel.VesselModel && null != vesselModel.VesselModel.VesselDetail)
                    {
                        _previousVesselDetail = vesselModel.VesselModel.VesselDetail;
                        _previousVesselDetail.PropertyChanged += OnVesselDetailPropertyChanged;
                    }
                }

                // Redraw also runs when the new context is not a VesselViewModel, and in that case
                // it clears the layer.
                Redraw();
            };
            DataContextChanged += onDataContextChanged;

            // привязка, установленная до загрузки слоя
            onDataContextChanged(this, new DependencyPropertyChangedEventArgs(DataContextProperty, DataContext, DataContext));

            // смена режима карты (aerial/обычный)
            WeakEventManager<CurrentConfiguration, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance, "PropertyChanged", (sender, args) =>
            {
                // Only the map mode matters here, because VesselDrawMethod passes a satellite flag
                // for the aerial modes to the marker and name helpers. The WeakEventManager keeps
                // the configuration singleton from holding the layer alive.
                if (args.PropertyName != "MapModeType") return;

                // Redraw is posted rather than called, so it runs on the dispatcher after this
                // property change handler returns.
                Dispatcher.BeginInvoke(new Action(Redraw));
            });

            // заливка треков по параметрам меню
            WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged", (sender, args) =>
            {
                // Only these three settings flags trigger a redraw; the colouring flag and the
                // passage plan flag are read in StartRedrawThread when the snapshot is built.
                if (args.PropertyName != "IsUseLocalTime" && args.PropertyName != "IsNotUseTrackColouring" && args.PropertyName!="IsNotShowActivePassagePlan") return;

                Dispatcher.BeginInvoke(new Action(Redraw));
            });

            // срабатывает, когда слой переключается между скрытым состоянием и видимым
            IsVisibleChanged += (sender, args) =>
                {
                    // Clearing on every visibility change drops the stale bitmap, and Redraw
                    // builds a fresh one only when the layer becomes visible.
                    Children.Clear();

                    if ((bool) args.NewValue)
                        Redraw();
                };
        }

        /// <summary>
        /// When the view model swaps its VesselModel, the old details subscription is dropped. The
        /// new one is made in a dispatcher callback that rereads DataContext, so it attaches to
        /// whichever model is current when the callback runs.
        /// </summary>
        private void OnVesselViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "VesselModel")
            {
                Redraw();

                if (null != _previousVesselDetail)
                {
                    _previousVesselDetail.PropertyChanged -= OnVesselDetailPropertyChanged;
                    _previousVesselDetail = null;
                }

                // подписка на данные судна после того, как модель будет заменена
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    var vesselModel = DataContext as VesselViewModel;
                    if (null == vesselModel)
                        return;

                    if (null != vesselModel.VesselModel && null != vesselModel.VesselModel.VesselDetail)
                    {
                        _previousVesselDetail = vesselModel.VesselModel.VesselDetail;
                        _previousVesselDetail.PropertyChanged += OnVesselDetailPropertyChanged;
                    }

                }));
            }
        }

        /// <summary>
        /// The details object this layer is currently subscribed to, kept so the handler can be
        /// removed from it when the data context or the vessel model changes.
        /// </summary>
        private VesselDetailsViewModel _previousVesselDetail;
        private void OnVesselDetailPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Speed range and active plan changes alter the colours and the route, so they need a
            // new bitmap; other details properties cause no redraw.
            if (e.PropertyName == "SpeedRangeInfo" || e.PropertyName == "ActivePassagePlanOrRoute")
                Redraw();
        }

        /// <summary>
        /// Перерисовка слоя
        /// </summary>
        private void Redraw()
        {
            // если не главный поток, запустим в нем
            if (!Dispatcher.CheckAccess())
            {
                // Redraw may be called from other threads; it re-posts itself and returns, so all
                // work on Children and on the timer happens on the dispatcher.
                Dispatcher.BeginInvoke(new Action(Redraw));
                return;
            }

            // Any redraw closes the tooltip, because the stored marker and track point pixels are
            // about to change.
            RemoveTooltip();

            // очистка UI
            if (null == ParentMap || Visibility != Visibility.Visible)
            {
                // Resets the last drawn arguments and the queued parameters, so the mouse handler
                // and the next Redraw start from an empty state.
                _lastImageArguments = null;
                _drawingQueue.SetParameters(null);
                Children.Clear();
                return;
            }

            // данные судна
            var vesselModel = DataContext as VesselViewModel;
            if (null == vesselModel)
            {
                // Same reset as above when the data context is not a vessel view model.
                _lastImageArguments = null;
                _drawingQueue.SetParameters(null);
                Children.Clear();
                return;
            }

            // просто сдвинуть картинку до перерисования
            if (1 <= Children.Count && null != _lastImageArguments)
            {
                // When a bitmap is already on screen, a transform from the snapshot's centre and
                // zoom to the current ones moves and scales the old image at once, so panning and
                // zooming respond before the timer's full redraw replaces it.
                var transform = MapLayerAuxiliary.GetTransformForImage(
                    ParentMap.ViewportTransform, 
                    ParentMap.MapTransform,
                    _lastImageArguments,
                    new DrawVesselArguments{ MapCenter =  ParentMap.Center, MapZoom = ParentMap.ZoomLevel });

                // VesselDrawMethod clears Children before it adds its single Image, so at most one
                // child is transformed here.
                foreach (UIElement oldImage in Children)
                    oldImage.RenderTransform = transform;
            }
            else
            {   // очистка слоя будет в отрисовывающем потоке
                // There is no previous bitmap to shift, so the full redraw starts at once without
                // waiting for the timer; the old content is cleared when the new image arrives.
                StartRedrawThread();

                return;
            }

            // The timer is started only after a shift; its Tick stops it and calls
            // StartRedrawThread, so the shifted image is replaced by a rebuilt bitmap about 200 ms
            // later.
            _redrawTimer.Start();
        }

        /// <summary>
        /// Запуск отрисовки в новом потоке
        /// </summary>
        private void StartRedrawThread()
        {
            // данные судна
            var vesselModel = DataContext as VesselViewModel;
            // Position может быть null, если вдруг у судна не отображается текущая позиция
            if (null == vesselModel || null==vesselModel.VesselModel || null == vesselModel.VesselModel.Vessel || null == vesselModel.VesselModel.Vessel.Position)
            {
                // Without a vessel position nothing is drawn, even when a track or a passage plan
                // exists, because these checks return before the snapshot is built.
                _drawingQueue.SetParameters(null);
                Children.Clear();
                _lastImageArguments = null;
                return;
            }

            // Everything the background thread needs is copied here on the UI thread. The viewport
            // transform is taken as a frozen copy, because a frozen Freezable can be read from
            // another thread and later viewport changes do not alter it.
            var drawArguments = new DrawVesselArguments
            {
                MapTransform = ParentMap.MapTransform,
                ViewportTransform = ParentMap.ViewportTransform.GetCurrentValueAsFrozen() as MatrixTransform,
                MapBounding = ParentMap.BoundingRect,
                MapCenter = ParentMap.Center,
                MapSize = ParentMap.RenderSize,
                MapZoom = ParentMap.ZoomLevel
            };

            // сбор визуализируемой информации по судну
            var vesselVisualInfo = new VesselVisualInfo
            {
                VesselName = vesselModel.VesselModel.Vessel.Name,
                LastPosition = null != vesselModel.VesselModel.VesselDetail && null != vesselModel.VesselModel.VesselDetail.Track && 0 < vesselModel.VesselModel.VesselDetail.Track.Length
                    ? vesselModel.VesselModel.VesselDetail.Track[vesselModel.VesselModel.VesselDetail.Track.Length - 1]
                    : vesselModel.VesselModel.Vessel.Position != null && vesselModel.VesselDataTimeMin <= vesselModel.VesselModel.Vessel.Position.TimeStamp.GetValueOrDefault() && vesselModel.VesselModel.Vessel.Position.TimeStamp.GetValueOrDefault() <= vesselModel.VesselDataTimeMax
                        ? vesselModel.VesselModel.Vessel.Position
                        : null,
                VesselTrack = null != vesselModel.VesselModel.VesselDetail && null != vesselModel.VesselModel.VesselDetail.Track
                    ? vesselModel.VesselModel.VesselDetail.Track.ToList()
                    : null,
                SpeedRangeItems = !CurrentConfiguration.Instance.SettingsToolsState.IsNotUseTrackColouring && null != vesselModel.VesselModel.VesselDetail && null != vesselModel.VesselModel.VesselDetail.SpeedRangeInfo &&
                    vesselModel.VesselModel.VesselDetail.SpeedRangeInfo.IsActive && null != vesselModel.VesselModel.VesselDetail.SpeedRangeInfo.RangeItems && 0 < vesselModel.VesselModel.VesselDetail.SpeedRangeInfo.RangeItems.Length
                    ? vesselModel.VesselModel.VesselDetail.SpeedRangeInfo.RangeItems
                    : null,
                VesselSymbolMapPoint = new Point(double.MinValue, double.MinValue),
                // цвет маркера такой же, как и в списке
                CrownColor = FleetLayer.GetVesselCrownColor(vesselModel.VesselModel.VesselDetail),
                // маршрут активного плана перехода
                ActivePassagePlansRoute = null != vesselModel.VesselModel.VesselDetail?.ActivePassagePlanOrRoute?.Route 
                    && !CurrentConfiguration.Instance.SettingsToolsState.IsNotShowActivePassagePlan
                        ? vesselModel.VesselModel.VesselDetail?.ActivePassagePlanOrRoute?.Route 
                        : null
            };
            // LastPosition is the last track point when the track is not empty. Otherwise the
            // vessel's reported position is used only if its timestamp lies within
            // VesselDataTimeMin to VesselDataTimeMax, and LastPosition is null if not.
            // SpeedRangeItems stays null when colouring is switched off or the range info is
            // inactive or has no items, and then every curve is uncoloured.
            drawArguments.VesselVisualInfo = vesselVisualInfo;

            // очистка UI и выход, если ничего нет
            if (drawArguments.VesselVisualInfo.LastPosition == null && drawArguments.VesselVisualInfo.ActivePassagePlansRoute==null)
            {
                // With neither a position nor a route there is nothing to draw; Children are
                // cleared only if a bitmap was drawn before.
                _drawingQueue.SetParameters(null);
                
                if (null != _lastImageArguments)
                {
                    Children.Clear();
                    _lastImageArguments = null;
                }
                
                return;
            }

            // The returned id is handed to the thread; VesselDrawMethod compares it with the
            // queue's CurrentId at each checkpoint and abandons its work once they differ.
            var currentTaskId = _drawingQueue.SetParameters(drawArguments);
            // STA is required because WPF visuals and the RenderTargetBitmap are created on this
            // thread; IsBackground keeps an unfinished drawing from holding the process open.
            var vesselDrawThread = new Thread(VesselDrawMethod) { ApartmentState = ApartmentState.STA, IsBackground = true };
            vesselDrawThread.Start(currentTaskId);
        }

        /// <summary>
        /// Функция отрисовки
        /// </summary>
        // ReSharper disable once FunctionComplexityOverflow
        private void VesselDrawMethod(object arg)
        {
            // The id arrives as the thread start object and must be the uint returned by
            // SetParameters.
            var currentId = (uint) arg;

            // параметры для рисования, полученные в методе получения
            uint id;
            // The parameters are read back from the queue rather than taken from the caller; a
            // null set or a different id means a newer request has replaced this one.
            var arguments = _drawingQueue.GetParameters(out id);
            if (id != currentId || null == arguments) return; // проверка актуальности, если нет, выход

            // Rectangles handed to the label helpers, filled in drawing order: the name label
            // first, then the marker rectangle, then each track point label.
            var controlRectsList = new List<Rect>();

            // для маркера судна
            Visual vesselCrown = null;
            UIElement vesselName = null;
            // координаты центрального маркера на карте (ради них же все и затевалось)
            if (null != arguments.VesselVisualInfo.LastPosition)
            {
                // The longitude is normalized before conversion, and missing coordinates become 0.
                var vesselMapLocation = new Location(arguments.VesselVisualInfo.LastPosition.Latitude.GetValueOrDefault(), GeoTools.MapLongitudeTo180_180(arguments.VesselVisualInfo.LastPosition.Longitude.GetValueOrDefault()));
                // попадает в видимый в текущей проекции диапазон
                vesselMapLocation = ZalroVan.Auxiliary.GeoTools.TryToPutLocationToRect(arguments.MapBounding, vesselMapLocation);
                // Converts the geographic location to map coordinates via MapTransform, then to
                // viewport pixels via the frozen viewport transform from the snapshot.
                var vesselMapPoint = arguments.ViewportTransform.Transform(arguments.MapTransform.Transform(vesselMapLocation));

                var vesselOutlineColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.HighlighetVessel);
                // The fill colour is the highlight colour with each RGB channel halved and alpha
                // kept; for example ARGB (255, 200, 100, 50) becomes (255, 100, 50, 25).
                var vesselColor = Color.FromArgb(vesselOutlineColor.A, (byte)(vesselOutlineColor.R / 2), (byte)(vesselOutlineColor.G / 2), (byte)(vesselOutlineColor.B / 2));
                var crownInnerColor = arguments.VesselVisualInfo.CrownColor;

                // Both aerial map modes count as satellite and are passed on to the marker and
                // name helpers.
                var isSattelliteMap = CurrentConfiguration.Instance.MapModeType == MapModeType.Aerial ||
                                      CurrentConfiguration.Instance.MapModeType == MapModeType.AerialWithLabels;

                vesselCrown = VesselDrawingHelper.CreateVesselDrawingVisualElement(arguments.VesselVisualInfo.LastPosition, vesselMapPoint, vesselOutlineColor, vesselColor, isSattelliteMap, crownInnerColor, null);

                // Stored so that OnMouseMove can test the cursor against the marker after the
                // bitmap is shown.
                arguments.VesselVisualInfo.VesselSymbolMapPoint = vesselMapPoint;

                bool? nameDrawState = null;
                // The name is placed within a rectangle of the full map size and receives the
                // rectangle list before the marker rectangle is added to it.
                vesselName = VesselDrawingHelper.DrawVesselName(vesselMapPoint, arguments.VesselVisualInfo.VesselName, new Rect(arguments.MapSize), vesselOutlineColor, isSattelliteMap, controlRectsList, ref nameDrawState);

                // A square with sides of 5*3.6 = 18 pixels centred on the marker (half side 5*1.8
                // = 9); inflating it by 20 on each side makes it 58 by 58.
                var crownRect = new Rect(new Point(vesselMapPoint.X - 5*1.8, vesselMapPoint.Y - 5*1.8), new Size(5*3.6, 5*3.6));
                // расширяем, чтобы гарантировать отступ
                crownRect.Inflate(new Size(20, 20));
                // Added after the name was drawn, so it affects only the track point labels drawn
                // later.
                controlRectsList.Add(crownRect);
            }

            // First checkpoint: a newer drawing request stops this thread before the route and the
            // track are built.
            if (_drawingQueue.CurrentId != currentId) return;

            // для сегмента трека
            double? lineThickness = arguments.MapZoom <= 14 ? 1 * ZalroVan.BL.Tile.GroundResolution(arguments.MapCenter.Latitude, (int)arguments.MapZoom) / 111120 : (double?)null;
            // Visuals are collected in drawing order: route, route waypoint dots, track curves,
            // track point symbols and labels, then the marker and the name.
            var drawVisuals = new List<Visual>();
            if (null != arguments.VesselVisualInfo.ActivePassagePlansRoute && null!=arguments.VesselVisualInfo.ActivePassagePlansRoute
                && 0<arguments.VesselVisualInfo.ActivePassagePlansRoute.WaypointCount)
            {
                // построение маршрута плана перехода
                var waypoints = arguments.VesselVisualInfo.ActivePassagePlansRoute.Waypoints;
                // The route polyline starts with the first waypoint; the 0 colour index is only a
                // placeholder, because the route is drawn in one fixed colour.
                var points = new List<Tuple<TrackPoint, int>>(waypoints.Take(1).Select(w => Tuple.Create(new TrackPoint { Latitude = w.Position.Latitude, Longitude = w.Position.Longitude }, 0)));
                for (int index = 1; index < waypoints.Count; index++)
                {
                    // For a leg whose starting waypoint is marked as great circle, points along
                    // the great circle are inserted before the leg's end waypoint; other legs get
                    // only their end point.
                    if (waypoints[index - 1].IsGreatCircle)
                        points.AddRange(GeoTools.GenerateGreatCircle(waypoints[index - 1].Position, waypoints[index].Position, false).Select(p => Tuple.Create(new TrackPoint { Latitude = p.Latitude, Longitude = p.Longitude }, 0)));   
                    
                    points.Add(Tuple.Create(new TrackPoint { Latitude = waypoints[index].Position.Latitude, Longitude = waypoints[index].Position.Longitude }, 0));
                }
                // The route geometry goes through the same wrap-aware path construction as the
                // track.
                var pathGeometry = ConstructTrackCurvePathGeometry(points, arguments.MapBounding, arguments.ViewportTransform, arguments.MapTransform);
                // Waypoint dots use only the waypoints themselves, not the generated great circle
                // points, and only waypoints inside the map bounds get a transform.
                var vesselOnTrackSymbolData = ConstructTransformsForVesselOnTrackSymbols(arguments.VesselVisualInfo.ActivePassagePlansRoute.Waypoints.Select(w => Tuple.Create(new TrackPoint { Latitude = w.Position.Latitude, Longitude = w.Position.Longitude }, 0)).ToList(), arguments.MapBounding, arguments.ViewportTransform, arguments.MapTransform);
                var drawing = new DrawingVisual();
                var color = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.ActivePassagePlan);
                // The route line is 8 pixels wide in the passage plan colour and drawn unfilled.
                using (DrawingContext dc = drawing.RenderOpen())
                    dc.DrawGeometry(null, new Pen(new SolidColorBrush(color), 8) { MiterLimit = 1, }, pathGeometry);

                drawVisuals.Add(drawing);

                // создание образа судна по-текущему для путевых точек
                foreach (var item in vesselOnTrackSymbolData)
                {
                    // Each waypoint becomes a filled circle of radius 3 centred on the origin; the
                    // transform moves it to the waypoint's pixel position.
                    var geometry = new EllipseGeometry(new Point(), 3, 3);
                    var sensorDrawing = new DrawingVisual { Transform = item.Item1 };
                    using (var dc = sensorDrawing.RenderOpen())
                    {
                        dc.DrawGeometry(new SolidColorBrush(color), new Pen(new SolidColorBrush(color), 1) { MiterLimit = 1 }, geometry);
                    }
    
                    drawVisuals.Add(sensorDrawing);
                }
            }

            // Second checkpoint, before the track is processed.
            if (_drawingQueue.CurrentId != currentId) return;

            // данные о треке судна (Dummy отображается независимо от прав, отображается таймлайн трека)
            if (null != arguments.VesselVisualInfo.VesselTrack)
            {
                // Every track point enters FilterPoints with NoColor; each returned curve carries
                // its colour index in its first point.
                var filteredTrackPoints = FilterPoints(arguments.VesselVisualInfo.VesselTrack.Select(p => new Tuple<TrackPoint, int>(p, (int)ConstColorIndices.NoColor)).ToList(), arguments.VesselVisualInfo.SpeedRangeItems, lineThickness);
              
                // The request may have become stale during filtering, so it is checked again.
                if (_drawingQueue.CurrentId != currentId) return;

                // Gathers the transforms of all curves; symbols and labels are drawn from this
                // list after the loop over curves.
                var transforms = new List<Tuple<Transform, TrackPoint, Point>>();
                
                foreach (var curve in filteredTrackPoints)
                {
                    // построение кривой
                    var pathGeometry = ConstructTrackCurvePathGeometry(curve, arguments.MapBounding, arguments.ViewportTransform, arguments.MapTransform);
                    // отфильтрованные пути был опорными, создам новую структуру данные, чтобы каждая кривая имела образ в текущей проекции
                    var vesselOnTrackSymbolData = ConstructTransformsForVesselOnTrackSymbols(curve, arguments.MapBounding, arguments.ViewportTransform, arguments.MapTransform);

                    // создаю аккумулятор по всем элементам
                    transforms.AddRange(vesselOnTrackSymbolData);

                    // A colour exists only for curves whose index points into SpeedRangeItems;
                    // uncoloured and dummy curves get just the thin line.
                    var curveColor = GetCurveColor(curve, arguments.VesselVisualInfo.SpeedRangeItems);
                    // Dummy curves get a dotted thin line, other curves a solid one.
                    var isDummyCurve = IsDummyCurve(curve);

                    var drawing = new DrawingVisual();
                    using (DrawingContext dc = drawing.RenderOpen())
                    {
                        // цвет кривой добавляю, только, если есть ранги
                        if (curveColor.HasValue)
                            dc.DrawGeometry(null, new Pen(new SolidColorBrush(curveColor.Value), 8) { MiterLimit = 1, }, pathGeometry);

                        // цвет фиксирован и не зависит от dummy или нет
                        dc.DrawGeometry(null, new Pen(new SolidColorBrush(CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.Vessel)), 1.5) { MiterLimit = 1, DashStyle = isDummyCurve ? DashStyles.Dot : DashStyles.Solid }, pathGeometry);
                    }

                    drawVisuals.Add(drawing);
                }

                // Third checkpoint, after all curves are built.
                if (_drawingQueue.CurrentId != currentId) return;

                // маркерами точки трека отображается, если увеличение выше определенного уровня; точки отдельно от сегментами, чтобы в случае наличия несколько сегментов маркеры не перекрывались линиями
                // точки могут быть dummy, видимы только админам 
                var isAdmin = null != CurrentConfiguration.Instance.CurrentUser && CurrentConfiguration.Instance.CurrentUser.IsAdmin;
                
                // Point symbols, labels and track tooltips exist only above zoom 4; at lower zooms
                // VesselTrackMapPoints stays null and OnMouseMove can find only the marker.
                if (4 < arguments.MapZoom)
                {
                    var visualTrackPoints = new List<Tuple<Point, TrackPoint>>(transforms.Count);
                    foreach (var item in transforms)
                    {
                        // dummy - только администраторам
                        if (item.Item2.IsDummy == true && !isAdmin)
                            continue;
                        
                        // Real points use the vessel-on-track symbol, rotated by course through
                        // the transform; dummy points, which only admins see, are plain circles of
                        // radius 2.
                        var geometry = item.Item2.IsDummy != true ? VesselDrawingHelper.CreateVesselOnTrackSymbolPathGeometry() : (Geometry)new EllipseGeometry(new Point(), 2, 2);
                        var sensorDrawing = new DrawingVisual { Transform = item.Item1 };
                        using (var dc = sensorDrawing.RenderOpen())
                        {
                            var color = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.Vessel);
                            dc.DrawGeometry(new SolidColorBrush(color), new Pen(new SolidColorBrush(color), 1) {MiterLimit = 1}, geometry);
                        }
                        drawVisuals.Add(sensorDrawing);

                        // заполнение точки для тултипа
                        visualTrackPoints.Add(new Tuple<Point, TrackPoint>(item.Item3, item.Item2));
                    }
                    // These pixel points are in the snapshot's viewport; OnMouseMove searches them
                    // for the point nearest to the cursor.
                    arguments.VesselVisualInfo.VesselTrackMapPoints = visualTrackPoints;

                    // лейблы данных в точках
                    {
                        // lastNameRectSize is carried by reference from one label call to the
                        // next; a null result means the helper produced no label for that point.
                        Size? lastNameRectSize = null;
                        var dateTimeConverter = new DateTimeConverter();
                        var speedConverter = new SpeedConverter();

                        foreach (var item in transforms)
                        {
                            // dummy - только администраторам
                            if (item.Item2.IsDummy == true && !isAdmin)
                                continue;

                            // The label text is the timestamp converted with the "ShowUTC"
                            // parameter, two spaces, then the converted speed.
                            var text = $"{dateTimeConverter.Convert(item.Item2.TimeStamp, null, "ShowUTC", null) as string}  {speedConverter.Convert(item.Item2.Speed, null, null, null) as string}";
                            var element = VesselDrawingHelper.DrawVesselTrackIntermediatePointInfo(item.Item3, text, CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.Vessel),
                                ref lastNameRectSize, controlRectsList);
                            if (null != element)
                                drawVisuals.Add(element);
                        }
                    }
                }
            }
            
            // The marker and the name are added last, after all track visuals.
            if (null != vesselCrown)
                drawVisuals.Add(vesselCrown);
            if (null != vesselName)
                drawVisuals.Add(vesselName);

            // рендеринг
            var renderHost = new VisualHost(drawVisuals);

            // Checkpoint before the bitmap is rendered.
            if (_drawingQueue.CurrentId != currentId) return;

            // The bitmap covers the full map size at 96 DPI, so one device-independent unit equals
            // one pixel; the sizes are truncated to int.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)arguments.MapSize.Width, (int)arguments.MapSize.Height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(renderHost);
            // без этого вообще не работало
            bitmap.Freeze();

            if (_drawingQueue.CurrentId != currentId) return;

            // The Image is built on the UI thread, where it can use the bitmap because the bitmap
            // was frozen.
            Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A newer request may have started while this callback waited in the
                    // dispatcher queue, so the id is checked once more.
                    if (_drawingQueue.CurrentId != currentId) return;

                    var image = new Image
                                    {
                                        Source = bitmap,
                                        IsHitTestVisible = false,
                                        HorizontalAlignment = HorizontalAlignment.Center,
                                        VerticalAlignment = VerticalAlignment.Center
                                    };

                    // The map may have moved while drawing ran, so the same shift transform as in
                    // Redraw maps the snapshot's view onto the current one.
                    image.RenderTransform = MapLayerAuxiliary.GetTransformForImage(
                        arguments.ViewportTransform, 
                        arguments.MapTransform,
                        arguments, 
                        new DrawVesselArguments { MapCenter = ParentMap.Center, MapZoom = ParentMap.ZoomLevel });

                    SetZIndex(image, 1);

                    // Replaces the previous or shifted image in one step, leaving exactly one
                    // image.
                    Children.Clear();
                    Children.Add(image);

                    // Only a bitmap that reached the screen becomes the reference for shifting and
                    // for hover tests.
                    _lastImageArguments = arguments;

                }));
        }

        /// <summary>
        /// Splits the track into drawable curves. Near-identical consecutive points are merged,
        /// legs of more than 24 hours break the curve, and short legs are buffered until they add
        /// up to at least one minute and are then coloured by their average speed. A new curve
        /// starts whenever the colour index changes, and non-dummy curves are then simplified with
        /// Douglas-Peucker when a tolerance is given. Fewer than three points are returned
        /// unchanged as a single curve.
        /// </summary>
        private List<List<Tuple<TrackPoint, int>>> FilterPoints(List<Tuple<TrackPoint, int>> points, ISpeedRangeItem[] rangeItems, double? tolerance)
        {
            // если три и менее точек, то фильтрации не нужно
            if (null == points || points.Count < 3)
                return new List<List<Tuple<TrackPoint, int>>>{ points };

            // ограничение на для dummy сегментов для того, чтобы последовательно скрещивающиеся в одном locaton точки не раскрашивались
            var dummyMaxTimeSpan = new TimeSpan(0, 1, 0);

            // Finished curves; each has at least two points, except possibly the last one, which
            // is added after the loop.
            var filteredCurves = new List<List<Tuple<TrackPoint, int>>>();
            // проверяет логические переходы в плохих тетрах, учитывая, что нет времени
            var legFilter = new LegFilter();
            // отфильтрованный трек
            var filteredPoints = new List<Tuple<TrackPoint, int>>(points.Count);
            // временный массив для скоростей
            var tempPoints = new List<Tuple<TrackPoint, int>>();
            // данные для определения, имеет ли смысл рисование; длина участка треков и общее время прохождения с момента(тогда раскраска), когда эта группа стала полноценным сегментом (может рушиться к 0, когда несколько dummy подряд)
            double tempTrackLength = 0;
            // Speeds of the buffered points, averaged once the buffered time reaches one minute.
            List<double> speedArray = new List<double>();
            // Sum of the durations of the buffered legs.
            var trackDuration = new TimeSpan();

            // Walks consecutive pairs; each iteration decides what happens to nextPoint, while
            // currentPoint is normally already present as the last kept or buffered point.
            for (int i = 0; i < points.Count - 1; i++)
            {
                var currentPoint = points[i].Item1;
                var nextPoint = points[i + 1].Item1;

                // проверка координат ранее добавлявшейся точки с последней, если она же dummy и меньше 1 минуты (Map Point может и более точной способ, но наши параметры цвета и толщины определены в секундах и метрах)
                // берется последняя выделенная группа сегментов, чтобы цвет при переходах был осмысленным. Идея заключается в том, чтобы не добавлять значимые сегменты в последовательные dummy-сегменты.
                if (Math.Abs(nextPoint.Latitude.GetValueOrDefault() - currentPoint.Latitude.GetValueOrDefault()) < 0.0005 &&
                    Math.Abs(nextPoint.Longitude.GetValueOrDefault() - currentPoint.Longitude.GetValueOrDefault()) < 0.0005 &&
                    currentPoint.IsDummy == nextPoint.IsDummy
                    ) // координаты близки - цветоразделение и толщина линии t было бы 0
                {
                    // добавление новой точки
                    if (0 < filteredPoints.Count)
                    {
                        // Moves the last kept point onto nextPoint while keeping its colour index,
                        // so a chain of points each within 0.0005 degrees of the previous one,
                        // with the same dummy flag, collapses to one point; before any point is
                        // kept, the pair is simply dropped.
                        var trackColoringItem = filteredPoints[filteredPoints.Count - 1].Item2;
                        filteredPoints[filteredPoints.Count - 1] = new Tuple<TrackPoint, int>(nextPoint, trackColoringItem);
                    }
                    
                    continue;
                }

                // проверка того, что между точками имеет смысл отрисовывать путь - на большое расстояние а маленьким отрезком или что отрезок меньше заявленной точности - если да, то кривая новая, даже если цвет раскраски такой же цвет
                // ОПАСЕНИЯ: чтобы несколько объединенных сегментов пути не получали потом цвет перехода до присланных auto-положений судна, то отправляю всегда dummy-сегменты отдельным путем (дополнительные структуры и стркутуры, но преимущество дать все dummies admin-ам)
                // проверка точек на логичность перехода по курсу и времени
                if (legFilter.IsLegSkipped(currentPoint, nextPoint))
                {
                    // точки в буфере остаются в предыдущей кривой
                    if (0 < tempPoints.Count)
                        filteredPoints.AddRange(tempPoints.Select(tuple => new Tuple<TrackPoint, int>(tuple.Item1, (int)ConstColorIndices.NoColor)));
                    // A gap of more than 24 hours ends the current curve: buffered points join it
                    // uncoloured, and all accumulators are reset.
                    tempTrackLength = 0;
                    speedArray = new List<double>();
                    trackDuration = new TimeSpan();
                    tempPoints.Clear();

                    // добавлю результат и объявлю новый путь
                    if (2 <= filteredPoints.Count)
                        filteredCurves.Add(filteredPoints);

                    // The capacity is only a size hint for the rest of the track.
                    filteredPoints = new List<Tuple<TrackPoint, int>>(points.Count - i);

                    // On the last pair the loop still falls through, so the final point is added
                    // to the new curve together with the point before the gap.
                    if (i != points.Count - 2)
                        continue;
                }

                // A leg counts as dummy when either end is dummy; such legs get the Dummy colour
                // index and skip the speed logic.
                var isPointDummy = currentPoint.IsDummy == true || nextPoint.IsDummy == true;
                var colorIndex = isPointDummy ? (int)ConstColorIndices.Dummy : (int) ConstColorIndices.NoColor; // по-умолчанию - dummy/nocolor
                // если ничего на входе, то рисовать нможно без определенного цвета (очень спорный вопрос, поскольку можно разви все это по признаку dummy)
                if (null != rangeItems && 0 < rangeItems.Length && !isPointDummy)
                {
                    // длина отрезка
                    var length = GeoTools.MetersToNm(global::MapControl.GeoTools.GetRhumbDistance(new Location(currentPoint.Latitude.GetValueOrDefault(), currentPoint.Longitude.GetValueOrDefault()), new Location(nextPoint.Latitude.GetValueOrDefault(), nextPoint.Longitude.GetValueOrDefault())));
                    // время на отрезке (требует обработки! точки могут быть слишком далеко и не содержать нужного пути - тогда обработать отдельно!)
                    TimeSpan time = nextPoint.TimeStamp.GetValueOrDefault() - currentPoint.TimeStamp.GetValueOrDefault();
                    // The leg counts as far once the buffered time plus this leg reaches one
                    // minute; only then is a colour chosen.
                    var isNextPointFar = dummyMaxTimeSpan <= (time + trackDuration);

                    // если текущая точка далеко, то воспользоваться скоростью текущей точки, в ином же случае считаю среднее значение
                    var speed = isNextPointFar
                        ? (0 < speedArray.Count ? (speedArray.Sum() + nextPoint.Speed.GetValueOrDefault())/(speedArray.Count + 1) : (currentPoint.Speed.GetValueOrDefault() + nextPoint.Speed.GetValueOrDefault()) / 2)
                        : currentPoint.Speed.GetValueOrDefault();


                    // Shorter runs are buffered: the first leg adds both its ends and later legs
                    // only their end, each with its speed, length and duration. Example: points at
                    // 0, 20, 40 and 70 s with speeds 10, 11, 12 and 13 buffer the first two legs
                    // (20 s, then 40 s in total); the third leg makes 70 s, so the speed is (10 +
                    // 11 + 12 + 13) / 4 = 11.5.
                    if (!isNextPointFar)
                    {
                        var curveIndex = -1;
                        if (1 < filteredPoints.Count)
                            curveIndex = filteredPoints[filteredPoints.Count - 1].Item2;

                        // добавим в буфер
                        if (tempPoints.Count == 0)
                        {
                            tempPoints.Add(new Tuple<TrackPoint, int>(currentPoint, curveIndex));
                            speedArray.Add(currentPoint.Speed.GetValueOrDefault());
                        }
                        
                        tempPoints.Add(new Tuple<TrackPoint, int>(nextPoint, curveIndex));
                        speedArray.Add(nextPoint.Speed.GetValueOrDefault());
                        tempTrackLength += length;
                        trackDuration += time;
                        continue;
                    }

                    // With an empty buffer and a leg of one minute or more, the speed is the mean
                    // of the two end speeds; for example 10 and 14 give 12. The range containing
                    // the speed gives the colour index.
                    colorIndex = GetSpeedRangeIndex(speed, rangeItems);
                }

                // проверка цвета, при изменении добавляю сформированную кривую и создаю новую
                if (1 < filteredPoints.Count && filteredPoints[filteredPoints.Count - 1].Item2 != colorIndex)
                {
                    // добавлю результат и объявлю новый путь
                    if (2 <= filteredPoints.Count)
                        filteredCurves.Add(filteredPoints);

                    // The new curve starts empty; the buffered points or currentPoint added below
                    // repeat the previous curve's last point, so adjacent curves stay joined.
                    filteredPoints = new List<Tuple<TrackPoint, int>>(points.Count - i);
                }

                // если есть данные в буфере, то добавлю, и их, и текущую точку, иначе только текущую точку
                if (0 < tempPoints.Count)
                {
                    // When the curve already has points, the first buffered point is already its
                    // last point and is skipped; Math.Max turns a Dummy index into NoColor for
                    // these non-dummy buffered points.
                    filteredPoints.AddRange(0 < filteredPoints.Count
                        ? tempPoints.Skip(1).Select(tuple => new Tuple<TrackPoint, int>(tuple.Item1, Math.Max(colorIndex, (int)ConstColorIndices.NoColor))) // если первая точка трека, то, чтобы было основание добавляю первую точку (её цвет не имеет значения); не mupltiply на dummies (на dummies tuple.Item2 = -1)
                        : tempPoints.Select(tuple => new Tuple<TrackPoint, int>(tuple.Item1, Math.Max(colorIndex, (int)ConstColorIndices.NoColor)))) ; // для промежуточных точек, чей цвет определяется
                }

                // обнулено для синхронности с текущей точкой
                tempTrackLength = 0;
                // The buffer state is reset for the next run.
                if (0 < speedArray.Count)
                    speedArray = new List<double>();
                trackDuration = new TimeSpan();
                tempPoints.Clear();

                // опорные точки
                if (filteredPoints.Count == 0)
                    filteredPoints.Add(new Tuple<TrackPoint, int>(currentPoint, colorIndex));
                // currentPoint is added only to an empty curve; otherwise it is already the last
                // point.
                filteredPoints.Add(new Tuple<TrackPoint, int>(nextPoint, colorIndex));
            }

            // точки в буфере
            if (0 < tempPoints.Count)
            {
                // A trailing run shorter than one minute is kept uncoloured.
                filteredPoints.AddRange(tempPoints.Select(tuple=>new Tuple<TrackPoint, int>(tuple.Item1, (int)ConstColorIndices.NoColor)));
            }

            // The last curve is added even when it has only one point.
            if (0 < filteredPoints.Count)
                filteredCurves.Add(filteredPoints);

            // фильтрация методом Рамера Дугласа Пекера - заметной разницы в производительности не заметил, но в этом варианте нет добавок для учета высоты (которая отсутствует)
            if (tolerance != null)
            {
                // Dummy curves are not simplified, so all dummy points remain.
                for (int index = 0; index < filteredCurves.Count; index++)
                {
                    if (!IsDummyCurve(filteredCurves[index]))
                        filteredCurves[index] = ZalroVan.Auxiliary.DouglasPeucker.Reduce(filteredCurves[index], tolerance.Value);
                }
            }

            // если все фильтрации не дали результата, то верну последнюю точку - если есть
            if (filteredCurves.Count < 1)
                filteredCurves.Add(new List<Tuple<TrackPoint, int>> { points[points.Count - 1] });

            return filteredCurves;
        }

        /// <summary>
        /// Converts one curve into line figures in pixel space and handles the antimeridian. Each
        /// segment is unwrapped to its shortest longitude span, shifted by a whole multiple of 360
        /// degrees toward the map centre, and also tried one turn further west; each copy that
        /// overlaps the map bounds horizontally is converted to pixels. Two point chains are
        /// extended while segments join end to end, and a chain becomes a PathFigure when a segment
        /// no longer continues it.
        /// </summary>
        private static PathGeometry ConstructTrackCurvePathGeometry(List<Tuple<TrackPoint, int>> curve, LocationRect mapBounding, MatrixTransform viewportTransform, MapTransform mapTransform)
        {
            if (curve.Count < 2)
                return null;

            var pathFigures = new List<PathFigure>();
            // Two open chains; neither index is tied to a particular copy, and any chain whose
            // last point matches a segment's start takes that segment.
            var points = new List<Point>[] { new List<Point>() , new List<Point>()  };

            for (var i = 1; i < curve.Count; i++)
            {
                var location1 = new Location(curve[i - 1].Item1.Latitude.GetValueOrDefault(), curve[i - 1].Item1.Longitude.GetValueOrDefault());
                var location2 = new Location(curve[i].Item1.Latitude.GetValueOrDefault(), curve[i].Item1.Longitude.GetValueOrDefault());
                // Unwraps location2 to within 180 degrees of location1: for 179 and -179, the
                // difference of -358 divided by 360 rounds to -1, so location2 becomes 181 and the
                // segment crosses the antimeridian the short way.
                location2.Longitude -= 360 * Math.Round((location2.Longitude - location1.Longitude) / 360);
                // Bounding box of the unwrapped segment.
                var locationRect = new LocationRect(Math.Min(location1.Latitude, location2.Latitude), Math.Min(location1.Longitude, location2.Longitude), Math.Max(location1.Latitude, location2.Latitude), Math.Max(location1.Longitude, location2.Longitude));

                // The location rectangle may have been translated by multiple of 360 degrees longitude.
                double lonOffset = mapBounding.Center.Longitude - locationRect.Center.Longitude;
                // lonOffset0 is the smallest multiple of 360 that is not below the distance from
                // the segment centre to the map centre, and lonOffset1 is one turn less. Example:
                // a map centre of 0 and a segment centre of 180 give -180/360 = -0.5, rounded up
                // to 0, so the copies sit at +0 and -360.
                double lonOffset0 = 360 * (int)Math.Ceiling(lonOffset / 360);
                double lonOffset1 = lonOffset0 - 360;
                // Only the West and East of these shifted rectangles are used in the overlap tests
                // below.
                var locationRect0 = new LocationRect(locationRect.North, locationRect.West + lonOffset0, locationRect.South, locationRect.East + lonOffset0);
                var locationRect1 = new LocationRect(locationRect.North, locationRect.West + lonOffset1, locationRect.South, locationRect.East + lonOffset1);

                var geometryPoints = new List<Tuple<Point,Point>>();
                // Copy 0 is kept if it starts west of the map's east edge, and copy 1 if it ends
                // east of the map's west edge; both can pass.
                if (locationRect0.West < mapBounding.East)
                {
                    var loc0 = new Location(location1.Latitude, location1.Longitude + lonOffset0);
                    var loc1 = new Location(location2.Latitude, location2.Longitude + lonOffset0);
                    var p0 = viewportTransform.Transform(mapTransform.Transform(loc0));
                    var p1 = viewportTransform.Transform(mapTransform.Transform(loc1));
                    // Each pair is one segment in pixels, start first and end second.
                    geometryPoints.Add(new Tuple<Point, Point>(p0,p1)); // добавляю точки в виде пары
                }
                if (mapBounding.West < locationRect1.East)
                {
                    var loc0 = new Location(location1.Latitude, location1.Longitude + lonOffset1);
                    var loc1 = new Location(location2.Latitude, location2.Longitude + lonOffset1);
                    var p0 = viewportTransform.Transform(mapTransform.Transform(loc0));
                    var p1 = viewportTransform.Transform(mapTransform.Transform(loc1));
                    geometryPoints.Add(new Tuple<Point, Point>(p0, p1)); // добавляю точки в виде пары
                }

                // Marks which chain has already taken a segment in this step, so one chain cannot
                // take both copies.
                var isCompose = new bool[2];
                // проверка того, что точки можно добавить в существующий набор
                for (int listIndex = geometryPoints.Count - 1; -1 < listIndex; listIndex--)
                {
                    for (int pointIndex = 0; pointIndex < 2; pointIndex++)
                    {
                        // список пустой или проверка на достаточно большое расстояния ипи расположение точки
                        if (0 < points[pointIndex].Count && !isCompose[pointIndex] && points[pointIndex][points[pointIndex].Count - 1] == geometryPoints[listIndex].Item1)
                        {
                            // Exact point equality is required, so a chain continues only when
                            // this segment's start pixel is identical to the chain's last pixel;
                            // the pair is then removed so it cannot also start a new chain.
                            isCompose[pointIndex] = true; // отметка о том, что точка прилинкована
                            points[pointIndex].Add(geometryPoints[listIndex].Item2);
                            geometryPoints.RemoveAt(listIndex);
                            break;
                        }
                    }

                }

                // последняя точка не прилинковалась, новый участок разрывается
                for (int pointIndex = 0; pointIndex < 2; pointIndex++)
                    if (!isCompose[pointIndex])
                    {
                        // A chain that took nothing in this step is closed into a figure if it has
                        // at least two points, and is then restarted with a remaining segment, if
                        // there is one.
                        if (1 < points[pointIndex].Count)
                        {
                            // завершение предыдущего 
                            pathFigures.Add(ConstructPathFigure(points[pointIndex]));
                            points[pointIndex].Clear();
                        }

                        if (0 < geometryPoints.Count)
                        {
                            points[pointIndex].Add(geometryPoints.Last().Item1);
                            points[pointIndex].Add(geometryPoints.Last().Item2);
                            // убираем из списка
                            geometryPoints.RemoveAt(geometryPoints.Count - 1);
                        }
                    }
            }

            // Flushes the chains that are still open after the last segment.
            for (int pointIndex = 0; pointIndex < 2; pointIndex++)
            {
                if (1 < points[pointIndex].Count)
                {
                    pathFigures.Add(ConstructPathFigure(points[pointIndex]));
                    points[pointIndex].Clear();
                }
            }
            return new PathGeometry(pathFigures);
        }

        /// <summary>
        /// Цвет трека при по-отрезковой раскраске
        /// </summary>
        private static Color? GetCurveColor(List<Tuple<TrackPoint, int>> curve, ISpeedRangeItem[] rangeItems)
        {
            // Uncoloured cases: no ranges, an empty curve, or a first-point index that is negative
            // (NoColor or Dummy) or beyond the last range.
            if (null == rangeItems || null == curve || curve.Count < 1 || curve[0].Item2 < 0 || rangeItems.Length <= curve[0].Item2)
                return null;

            var color = ZalroVan.Auxiliary.ColorTools.IntToColor(rangeItems[curve[0].Item2].RangeColor);
            // Alpha 153 out of 255 makes the 8-pixel colour band 60% opaque.
            color.A = (byte) 153;

            return color;
        }

        /// <summary>
        /// Проверка того, кривая имеет точки либо нужен с которой мы работаем только dummy-точки 
        /// </summary>
        private static bool IsDummyCurve(List<Tuple<TrackPoint, int>> curve)
        {
            // For multi-point curves the second point decides, because the first point is usually
            // the shared end of the previous curve; null and empty curves also count as dummy.
            return null == curve || 0 == curve.Count || 1==curve.Count && curve[0].Item1.IsDummy == true || 1 < curve.Count && curve[1].Item1.IsDummy == true;
        }

        #region обработка мыши

        /// <summary>
        /// Обработка положения курсора в движении
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // не выполнялось отображение или еще нет информации для отрисовки
            if (null == _lastImageArguments || null == _lastImageArguments.VesselVisualInfo)
                return;

            // The position is taken relative to the parent map, the same pixel space the bitmap
            // was drawn in.
            var mousePosition = e.GetPosition(ParentMap);

            // при перемещении закрываю и выхожу в любом случае
            if (MouseButtonState.Pressed == e.LeftButton)
            {
                // While the left button is held, no hit test runs; the tooltip is closed once the
                // cursor is more than 1 pixel away on either axis from the last tooltip position.
                if (1 < Math.Abs(_mousePositionForTooltip.X - mousePosition.X) || 1 < Math.Abs(_mousePositionForTooltip.Y - mousePosition.Y))
                    RemoveTooltip();
               
                return;
            }

            // к какой информации относится
            var childToParentTransform = MapLayerAuxiliary.GetTransformForImage(
                    ParentMap.ViewportTransform,
                    ParentMap.MapTransform, 
                    _lastImageArguments,
                    new DrawVesselArguments { MapCenter = ParentMap.Center, MapZoom = ParentMap.ZoomLevel });

            // Remembered for the button-held check above.
            _mousePositionForTooltip = mousePosition;
            // The marker's snapshot pixel is mapped into the current view with the same transform
            // as the shifted bitmap; without a LastPosition it keeps its double.MinValue
            // coordinates, and the distance test below does not pass.
            Point mousePositionOnChild = childToParentTransform.Transform(_lastImageArguments.VesselVisualInfo.VesselSymbolMapPoint);
            // The cursor must lie within 10 pixels of the marker (squared distance of at most
            // 100); the marker takes precedence over any track point.
            if (TooltipSqDistance >= (_mousePositionForTooltip.X - mousePositionOnChild.X) * (_mousePositionForTooltip.X - mousePositionOnChild.X)
                + (_mousePositionForTooltip.Y - mousePositionOnChild.Y) * (_mousePositionForTooltip.Y - mousePositionOnChild.Y))
            {
                // относится судну
                if (null != _toolTipTicket && _pointForTooltip == _lastImageArguments.VesselVisualInfo.LastPosition)
                    return;

                // если по другому объекту, то закрыва, ему соответствующий
                RemoveTooltip();

                _pointForTooltip = _lastImageArguments.VesselVisualInfo.LastPosition;

                ShowTooltipForVessel();
            }
            // ближе всего к одному из элементов трека
            else if (null != _lastImageArguments.VesselVisualInfo.VesselTrackMapPoints)
            {
                TrackPoint tooltipedPoint = null;
                double minSDistance = double.MaxValue;
                // Picks the nearest track point within the same 10-pixel radius; when distances
                // are equal, the first point found is kept.
                foreach (var item in _lastImageArguments.VesselVisualInfo.VesselTrackMapPoints)
                {
                    var candidateSquaredDistance = (_mousePositionForTooltip.X - item.Item1.X) * (_mousePositionForTooltip.X - item.Item1.X)
                + (_mousePositionForTooltip.Y - item.Item1.Y) * (_mousePositionForTooltip.Y - item.Item1.Y);

                    // слишком далеко или не ближе уже найденной
                    if(candidateSquaredDistance > TooltipSqDistance || candidateSquaredDistance >= minSDistance) 
                        continue;

                    tooltipedPoint = item.Item2;
                    minSDistance = candidateSquaredDistance;
                }
                
                // если что-то есть, то отображу
                if (null != tooltipedPoint)
                {
                    // тултип для этой точки уже показан
                    if (tooltipedPoint == _pointForTooltip) 
                        return;

                    // закрываю предыдущей
                    RemoveTooltip();

                    _pointForTooltip = tooltipedPoint;
                    ShowTooltipForTrackPoint(tooltipedPoint);
                }
                else
                {
                    // если не попало ни в какой случай, то закрываю
                    RemoveTooltip();
                }
            }
            else
            {
                // если не попало ни в какой случай, то закрываю
                RemoveTooltip();
            }
        }

        private void ShowTooltipForVessel()
        {
            var vesselModel = DataContext as VesselViewModel;
            // Without details there is no tooltip, and the ticket stays null.
            if (null == vesselModel || null == vesselModel.VesselModel.VesselDetail) return;

            var tooltipObject = GetVesselTooltip(vesselModel.VesselModel.VesselDetail);

            // The ticket returned by the synchronizer is the handle RemoveTooltip needs to close
            // this tooltip; the layer's Z index and the "TolTipStyle" resource are passed along
            // with it.
            _toolTipTicket = TooltipSynchronizer.Instance.ShowTooltip(GetZIndex(this), tooltipObject, FindResource("TolTipStyle") as Style);
        }

        private void ShowTooltipForTrackPoint(TrackPoint trackPoint)
        {
            _toolTipTicket = TooltipSynchronizer.Instance.ShowTooltip(GetZIndex(this), GetTooltipObjectTrackPoint(trackPoint), FindResource("TolTipStyle") as Style);
        }

        private void RemoveTooltip()
        {
            // Resetting the stored position to double.MinValue below makes the button-held check
            // in OnMouseMove treat the next position as moved away.
            _pointForTooltip = null;

            if (null != _toolTipTicket)
            {
                TooltipSynchronizer.Instance.CloseTooltip(_toolTipTicket);
                _toolTipTicket = null;
            }

            _mousePositionForTooltip = new Point(double.MinValue, double.MinValue);
        }

        /// <summary>
        /// Builds a three-column grid of labels, a 5-pixel gap and values; row 0 holds the bold
        /// name across all columns, and rows for position data, ETA and destination follow only
        /// when those values exist.
        /// </summary>
        private static Grid GetVesselTooltip(VesselDetailsViewModel vessel)
        {
            var vesselTooltip = new Grid();
            vesselTooltip.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vesselTooltip.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });
            vesselTooltip.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var rowOffset = 0;

            vesselTooltip.RowDefinitions.Add(new RowDefinition());
            var name = new TextBlock {Text = vessel.Name, Margin = new Thickness(3), FontWeight = FontWeights.Bold};
            Grid.SetRow(name, rowOffset);
            Grid.SetColumn(name, 0);
            Grid.SetColumnSpan(name, 3);
            vesselTooltip.Children.Add(name);

            // какую же информацию показывать?
            var textValues = new List<Tuple<string, string>>();
            if (null != vessel.Position)
            {
                var position = vessel.Position;
                textValues.AddRange(new List<Tuple<string, string>>
                                        {
                                            Tuple.Create("Report: ", (string)new DateTimeConverter().Convert(position.TimeStamp, null, "ShowUTC", null)),
                                            Tuple.Create("Latitude: ", (string)new LatitudeConverter().Convert(position.Latitude, null, null, null)),
                                            Tuple.Create("Longitude: ", (string)new LongitudeConverter().Convert(position.Longitude, null, null, null)),
                                            Tuple.Create("Speed: ", (string)new SpeedConverter().Convert(position.Speed, null, null, null)),
                                            Tuple.Create("Course: ", (string)new CourseConverter().Convert(position.Course, null, null, null))
                                        });
            }
            if (null != vessel.LatestDestination)
            {
                // The ETA row is skipped both for a missing value and for DateTime.MinValue.
                if (vessel.LatestDestination.Eta.HasValue && !vessel.LatestDestination.Eta.Value.Equals(DateTime.MinValue))
                    textValues.Add(Tuple.Create("ETA: ", (string)new DateTimeConverter().Convert(vessel.LatestDestination.Eta.Value, null, "ShowUTC", null)));
                if (!string.IsNullOrWhiteSpace(vessel.LatestDestination.Description))
                    textValues.Add(Tuple.Create("Destination: ", vessel.LatestDestination.Description));
            }

            foreach (var tuple in textValues)
            {
                vesselTooltip.RowDefinitions.Add(new RowDefinition());
                // The row index advances before each pair is placed, because row 0 holds the name.
                rowOffset++;

                var textLabel = new TextBlock {Text = tuple.Item1};
                Grid.SetRow(textLabel, rowOffset);
                Grid.SetColumn(textLabel, 0);
                vesselTooltip.Children.Add(textLabel);

                var textValueLabel = new TextBlock{ Text = tuple.Item2, TextAlignment = TextAlignment.Left, HorizontalAlignment = HorizontalAlignment.Left};
                Grid.SetRow(textValueLabel, rowOffset);
                Grid.SetColumn(textValueLabel, 2);
                vesselTooltip.Children.Add(textValueLabel);
            }

            return vesselTooltip;
        }

        /// <summary>
        /// Same layout as the vessel tooltip but without a title row, so the row index starts at 0
        /// and advances after each pair; all five fields are listed.
        /// </summary>
        private static Grid GetTooltipObjectTrackPoint(TrackPoint tp)
        {
            var vesselTooltip = new Grid();
            vesselTooltip.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            vesselTooltip.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });
            vesselTooltip.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var rowOffset = 0;
            var textValues = new List<Tuple<string, string>>();
            textValues.Add(Tuple.Create("Time: ", (string)new DateTimeConverter().Convert(tp.TimeStamp, null, "ShowUTC", null)));
            textValues.Add(Tuple.Create("Latitude: ", (string)new LatitudeConverter().Convert(tp.Latitude, null, null, null)));
            textValues.Add(Tuple.Create("Longitude: ", (string)new LongitudeConverter().Convert(tp.Longitude, null, null, null)));
            textValues.Add(Tuple.Create("Speed: ", (string)new SpeedConverter().Convert(tp.Speed, null, null, null)));
            textValues.Add(Tuple.Create("Course: ", (string)new CourseConverter().Convert(tp.Course, null, null, null)));

            foreach (var tuple in textValues)
            {
                vesselTooltip.RowDefinitions.Add(new RowDefinition());

                var textLabel = new TextBlock { Text = tuple.Item1 };
                Grid.SetRow(textLabel, rowOffset);
                Grid.SetColumn(textLabel, 0);
                vesselTooltip.Children.Add(textLabel);

                var textValueLabel = new TextBlock { Text = tuple.Item2, TextAlignment = TextAlignment.Left, HorizontalAlignment = HorizontalAlignment.Left };
                Grid.SetRow(textValueLabel, rowOffset);
                Grid.SetColumn(textValueLabel, 2);
                vesselTooltip.Children.Add(textValueLabel);

                rowOffset++;
            }

            return vesselTooltip;
        }

        #endregion обработка мыши

        /// <summary>
        /// For each curve point inside the normalized map bounds, builds a transform that rotates a
        /// symbol by the point's course and moves it to the point's pixel, returned with the point
        /// and that pixel; points outside the bounds get nothing, so they have no symbol, label or
        /// tooltip.
        /// </summary>
        private static List<Tuple<Transform, TrackPoint, Point>> ConstructTransformsForVesselOnTrackSymbols(List<Tuple<TrackPoint, int>> curve, LocationRect mapBounding, MatrixTransform viewportTransform, MapTransform mapTransform)
        {
            // проверка краевого состояния, когда половина Rect обладает величиной в 10^-10, и вторая ровно 0 (не наблюдалось)
            var locationRect = new LocationRect(mapBounding.North, GeoTools.MapLongitudeTo180_180(mapBounding.West), mapBounding.South, GeoTools.MapLongitudeTo180_180(mapBounding.East));
            // Handles a map that has width but whose normalized edges fall to almost the same
            // longitude; West is moved just past East so the rectangle is not empty.
            if (0 < mapBounding.Width && locationRect.Width < 0.0000000001)
                locationRect.West = GeoTools.MapLongitudeTo180_180(locationRect.East + 0.0000000001);

            var transforms = new List<Tuple<Transform, TrackPoint, Point>>();
            foreach (var item in curve)
            {
                var itemLocation = new Location(item.Item1.Latitude.GetValueOrDefault(), GeoTools.MapLongitudeTo180_180(item.Item1.Longitude.GetValueOrDefault()));
                // если отображается, то положение рассчитываю, с учетом того, что одно из положений - или при движении вправо или при движении влево под другое получается за пределы границ, оно может быть валидным

                if (locationRect.IsContain(itemLocation))
                {
                    // The normalized location is placed back into the map bounds before
                    // conversion, the same way as for the marker.
                    var itemMapLocation = ZalroVan.Auxiliary.GeoTools.TryToPutLocationToRect(mapBounding, itemLocation);
                    // координаты точек трека в координатах карты
                    var itemPoint = viewportTransform.Transform(mapTransform.Transform(itemMapLocation));

                    // положение судна
                    var transformGroup = new TransformGroup();
                    // Rotation comes before translation so the symbol turns about its own origin;
                    // a course of 90 turns it a quarter turn clockwise on screen, because WPF's y
                    // axis points down.
                    transformGroup.Children.Add(new RotateTransform(item.Item1.Course.GetValueOrDefault()));
                    transformGroup.Children.Add(new TranslateTransform(itemPoint.X, itemPoint.Y));

                    transforms.Add(new Tuple<Transform, TrackPoint, Point>(transformGroup, item.Item1, itemPoint));
                }
            }

            return transforms;
        }


        // определяет, кривая меньше какого диапазона
        private static int GetSpeedRangeIndex(double speed, ISpeedRangeItem[] rangeItems)
        {
            // Returns the index of the last range whose RangeStart is not above the speed,
            // assuming the starts ascend. Example with starts 0, 5 and 10: speed 7 stops at index
            // 2 and gives 1, speed 12 passes all three and gives 2, and speed -1 gives -1, which
            // equals NoColor.
            for (int rangeIndex = 0; rangeIndex < rangeItems.Length; rangeIndex++)
            {
                if (speed < rangeItems[rangeIndex].RangeStart)
                    return rangeIndex - 1;
            }

            return rangeItems.Length - 1;
        }

        private static PathFigure ConstructPathFigure(List<Point> points)
        {
            if (points.Count < 2)
                return null;

            // Builds an open polyline: isClosed is false and every segment is stroked.
            var pathFigure = new PathFigure(points[0], points.Skip(1).Select(p => new LineSegment(p, true)), false);

            return pathFigure;
        }

    }
}
