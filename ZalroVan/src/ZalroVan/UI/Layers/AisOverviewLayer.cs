using MapControl;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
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

namespace ZalroVan.UI.Layers
{
	/// <summary>
	/// Слой, отображающий объекты из обзора судов.
	/// </summary>
	/// <remarks>Данный слой отображает положение судов AIS и источников AIS из обзора судов. Перерисовка (перерасчет координат объектов относительно текущего экрана карты) выполняется в событии ViewportChanged карты, при смене режима карты, либо при обновлении данных обзора.</remarks>
	class AisOverviewLayer : MapLayer
	{
		/// <summary>
		/// Аргументы рисования <see cref="AisOverviewLayer.DrawLayer(LocationRect, Rect, MatrixTransform, MapTransform, IEnumerable{Tuple{TrackPoint, string, bool}})"/>.
		/// </summary>
		class DrawAisOverviewArguments : DrawArgumentsBase
		{
			/// <summary>
			/// Объекты с координатами для отображения на карте.
			/// </summary>
			/// <remarks>Список кортежей: географическая позиция объекта, имя объекта, признак, является ли данный объект источником AIS.</remarks>
			public IEnumerable<Tuple<TrackPoint, string, bool>> AisObjectPositions { get; set; }
		}

        /// <summary>
        /// Аргументы последнего размещенного слоя.
        /// </summary>
        DrawAisOverviewArguments _lastImageArguments;

		/// <summary>
		/// Таймер отложенного перерасчета координат (вызывается с периодом в 200 мс).
		/// </summary>
		readonly DispatcherTimer _redrawTimer = new DispatcherTimer() { Interval = new TimeSpan(0, 0, 0, 0, 200) };

		/// <summary>
		/// Очередь отрисовки.
		/// </summary>
		readonly DrawingQueue<DrawAisOverviewArguments> _drawingQueue = new DrawingQueue<DrawAisOverviewArguments>();

		/// <summary>
		/// Конструктор.
		/// </summary>
		public AisOverviewLayer()
		{
			// Handlers are attached on Loaded, when ParentMap can be read. If ParentMap is still
			// null at that point, the layer never subscribes.
			Loaded += (sender, args) => Initialize();

			// The timer is one-shot. Each Redraw restarts it, so a full re-render happens 200 ms
			// after the last map change rather than on every change.
			_redrawTimer.Tick += (object sender, EventArgs args) =>
			{
				_redrawTimer.Stop();
				StartRedrawThread();
			};
		}

		/// <summary>
		/// Инициализация.
		/// </summary>
		/// <remarks>Выполняется при загрузке слоя.</remarks>
		public void Initialize()
		{
            if (null != ParentMap)
            {
                ParentMap.ViewportChanged += (sender, args) => Redraw();
                // Weak handlers keep the singletons from holding the layer alive after it leaves
                // the tree.
                WeakEventManager<UserConfigurationManager, PropertyChangedEventArgs>.AddHandler(UserConfigurationManager.Instance, "AisOverviewDataUpdated", (sender, args) => Redraw());
                WeakEventManager<CurrentConfiguration, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance, "PropertyChanged", (sender, args) =>
                {
                    if ("MapModeType" != args.PropertyName)
                    {
                        return;
                    }
                    // Присваиваем цвета иконкам в самом конце обработки очереди сообщений (то есть после отрисовки всех иконок, уже с новым цветом окружения)
                    Dispatcher.BeginInvoke((Action)Redraw, null);
                });

                IsVisibleChanged += (sender, args) =>
                {
                    // Any visibility change discards the image. A new one is drawn only when the
                    // layer becomes visible.
                    Children.Clear();

                    if ((bool)args.NewValue)
                    {
                        Redraw();
                    }
                };
            }
		}

		/// <summary>
		/// Перерасчет "в лоб" координат объектов.
		/// </summary>
		/// <remarks>Подходит для вызова в ответ на события перетаскивания карты и изменения масштаба.</remarks>
		void Redraw()
		{
			// Redraw can be triggered from non-UI threads, and Children and ParentMap may only be
			// touched on the dispatcher thread.
			if (!Dispatcher.CheckAccess())
			{
				Dispatcher.BeginInvoke((Action)Redraw, null);
			    return;
			}

		    if (null == ParentMap || Visibility != Visibility.Visible)
		    {
		        Children.Clear();
                _lastImageArguments = null;
		        return;
		    }

            var currentAisOverview = UserConfigurationManager.Instance.GetAisOverviewObjects();
            if (null == currentAisOverview)
            {
                Children.Clear();
                _lastImageArguments = null;
                return;
            }

            // Fast path: the existing bitmap is re-transformed to the current centre and zoom at
            // once. The timer then schedules a proper re-render.
            if (0 < Children.Count && null != _lastImageArguments)
            {
                var transform = MapLayerAuxiliary.GetTransformForImage(
                    ParentMap.ViewportTransform,
                    ParentMap.MapTransform,
                    _lastImageArguments,
                    new DrawFleetArguments
                    {
                        MapCenter = ParentMap.Center,
                        MapZoom = ParentMap.ZoomLevel
                    });

                foreach (var c in Children)
                {
                    ((UIElement)c).RenderTransform = transform;
                }
            }
            else
            {
                // With no image yet, rendering starts immediately and no debounce is needed.
                StartRedrawThread();
                return;
            }            
            _redrawTimer.Start();
		}

		/// <summary>
		/// Запускает отдельный поток для перерасчета координат объектов, отображаемых в слое.
		/// </summary>
		void StartRedrawThread()
		{
			// Если нет позиций, то ничего делать не нужно
			var aisOverview = UserConfigurationManager.Instance.GetAisOverviewObjects();

			if (null == aisOverview)
			{
				return;
			}

			// The sequence is lazy. It is enumerated later on the drawing thread, so it reads the
			// overview objects at that time. Objects without a position are dropped, and a null
			// IsAisSource is treated as a vessel.
			var aisObjectPositions = aisOverview.Where(aisObject => null != aisObject.LastPosition).Select(aisObject => new Tuple<TrackPoint, string, bool>(aisObject.LastPosition, aisObject.Name, aisObject.IsAisSource??false));
			var arguments = new DrawAisOverviewArguments
			{
				MapTransform = ParentMap.MapTransform,
				ViewportTransform = (MatrixTransform)ParentMap.ViewportTransform.GetCurrentValueAsFrozen(), // Freeze the Transform object to make it unmodifiable and avoid an InvalidOperationException.  
                MapBounding = ParentMap.BoundingRect,
				AisObjectPositions = aisObjectPositions,
                MapCenter = ParentMap.Center,
                MapSize = ParentMap.RenderSize,
                MapZoom = ParentMap.ZoomLevel
			};

			// Each request gets a new queue id. Only the latest id is drawn, and older threads
			// abandon their work.
			var queueId = _drawingQueue.SetParameters(arguments);

			// WPF visuals and RenderTargetBitmap need an STA thread. Making it a background thread
			// means it does not keep the process alive on exit.
			var thread = new Thread(LayerDrawingMethod) { ApartmentState = ApartmentState.STA, IsBackground = true };
            thread.Start(queueId);
        }

        /// <summary>
        /// Функция, запускаемая из отдельного потока, для перерасчета координат объектов.
        /// </summary>
        /// <param name="arg">Номер очереди рисования.</param>
        /// <remarks>Рисует слой в растровое изображение и размещает его в слое в UI-потоке.</remarks>
        void LayerDrawingMethod(object arg)
		{
			var currentId = (uint)arg;
			// Получаем текущие параметры 
			uint id;
			// The current parameters are read with their id. A mismatch means a newer request has
			// replaced this one.
			var arguments = _drawingQueue.GetParameters(out id);

            // Если очередь отрисовки слоя изменилась, то заканчиваем данную отрисовку
			if (id != currentId)
			{
				return;
			}

            RenderTargetBitmap bitmap;
			using (var visualHost = DrawLayer(arguments.MapBounding, new Rect(arguments.MapSize), arguments.ViewportTransform, arguments.MapTransform, arguments.AisObjectPositions))
			{
                // The id is rechecked between the expensive stages, so stale renders stop as early
                // as possible.
                if (_drawingQueue.CurrentId != currentId)
                {
                    return;
                }

                // The map size is truncated to whole pixels. At 96 DPI, one pixel equals one
                // device-independent unit, so the bitmap matches the viewport.
                bitmap = new RenderTargetBitmap(
                    (int)arguments.MapSize.Width,
                    (int)arguments.MapSize.Height, 
                    96,
                    96, 
                    PixelFormats.Pbgra32);

                bitmap.Render(visualHost);

                // Freezing lets the bitmap created on this thread be used by the UI thread.
                bitmap.Freeze();
            }

            if (_drawingQueue.CurrentId != currentId)
            {
                return;
            }

            this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    // A newer request may have arrived while this call waited in the dispatcher
                    // queue.
                    if (_drawingQueue.CurrentId != currentId)
                    {
                        return;
                    }

                    var image = new Image { Source = bitmap, IsHitTestVisible = false, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
                    // The map may have moved since the arguments were captured. This transform
                    // shifts and scales the bitmap to the current centre and zoom.
                    image.RenderTransform = MapLayerAuxiliary.GetTransformForImage(arguments.ViewportTransform, arguments.MapTransform, arguments,
                    new DrawFleetArguments
                    {
                        MapCenter = ParentMap.Center,
                        MapZoom = ParentMap.ZoomLevel
                    });

                    Panel.SetZIndex(image, 1);
                    Children.Clear();
                    Children.Add(image);
                    // These arguments are stored so later viewport changes can re-transform this
                    // image without re-rendering it.
                    _lastImageArguments = arguments;
                }
            ), null);
		}

        /// <summary>
        /// Выполняет отрисовку слоя в <see cref="VisualHost"/>. 
        /// </summary>
        /// <param name="mapBounding">Географическая граница прямоугольника <paramref name="viewportRect"/>.</param>
        /// <param name="viewportRect">Прямоугольник карты.</param>
        /// <param name="viewportTransform">Трансформация вью-порта <see cref="ViewportPanel"/>.</param>
        /// <param name="mapTransform">Трнасформация карты <see cref="MapTransform"/>.</param>
        /// <param name="aisObjectPositions"> Географические позиции объектов.</param>
        /// <returns>Объект типа <see cref="VisualHost"/>, содержащий в себе отрисованный слой.</returns>
        public static VisualHost DrawLayer(LocationRect mapBounding, Rect viewportRect,  MatrixTransform viewportTransform, MapTransform mapTransform, IEnumerable<Tuple<TrackPoint, string, bool>> aisObjectPositions)
        {
            // Longitudes are normalized to [-180, 180] so the containment test works when the view
            // crosses the antimeridian.
            var normalizedRect = new LocationRect(mapBounding.North, global::MapControl.GeoTools.MapLongitudeTo180_180(mapBounding.West),
                mapBounding.South, global::MapControl.GeoTools.MapLongitudeTo180_180(mapBounding.East));

            // If the view has width but both edges normalize to the same longitude (for example, a
            // view spanning a full 360°), the rectangle would collapse. Moving West by 1e-10 keeps
            // it non-empty.
            if (0 < mapBounding.Width && normalizedRect.Width < 1e-10)
            {
                normalizedRect.West = global::MapControl.GeoTools.MapLongitudeTo180_180(normalizedRect.East + 1e-10);
            }

            var visuals = new List<Visual>();

            var color = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.Vessel);
            var highlightColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.HighlighetVessel);

            // The bearing colour is the vessel colour at half brightness with the same alpha. For
            // example, (200, 100, 50) becomes (100, 50, 25).
            var bearingspanColor = Color.FromArgb(
                        color.A,
                        (byte)(color.R / 2),
                        (byte)(color.G / 2),
                        (byte)(color.B / 2));

            var lineEndColor = Colors.Black;
            // Labels are drawn only in the scheme and aerial-with-labels modes.
            var hasLabels = CurrentConfiguration.Instance.MapModeType == MapModeType.Political || MapModeType.AerialWithLabels == CurrentConfiguration.Instance.MapModeType;

		    // One cache is shared across all vessels in a single layer render.
		    var drawCache = new VesselDrawingHelper.VesselDrawCache();

            foreach (var item in aisObjectPositions)
            {
                // A missing latitude or longitude becomes 0.
                var position = new Location(item.Item1.Latitude.GetValueOrDefault(), global::MapControl.GeoTools.MapLongitudeTo180_180(item.Item1.Longitude.GetValueOrDefault()));
                // Покажем объекты, которые находятся в пределах карты
                if (normalizedRect.IsContain(position))
                {
                    // The point is shifted back into the map's own longitude range so it projects
                    // onto the visible area.
                    position = ZalroVan.Auxiliary.GeoTools.TryToPutLocationToRect(mapBounding, position);
                    var viewportPointFromMap = viewportTransform.Transform(mapTransform.Transform(position));

                    if (item.Item3)
                    {
                        visuals.Add(VesselDrawingHelper.CreateAisSourceDrawingVisualElement(item.Item1, viewportPointFromMap, highlightColor, lineEndColor, hasLabels));
                    }
                    else
                    {
                        visuals.Add(VesselDrawingHelper.CreateVesselDrawingVisualElement(
                            item.Item1,
                            viewportPointFromMap,
                            color,
                            bearingspanColor, 
                            hasLabels,
                            null,
                            drawCache));
                    }
                }
            }

            var visualHost = new VisualHost(visuals);
            Panel.SetZIndex(visualHost, 1);

            return visualHost;
        }
    }
}
