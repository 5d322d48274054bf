/*
 * Draws AIS vessel targets as a WPF map layer and shows a tooltip for the vessel under the mouse
 * pointer. Each vessel gets a position symbol and a name label. When its track is shown, it also
 * gets track polylines and, above zoom 10, course-rotated symbols with time and speed labels.
 * Binding-list changes and viewport changes lead to Redraw. Redraw either warps the image already
 * shown toward the current view and arms a 200 ms timer, or starts drawing at once.
 * StartRedrawThread snapshots the map state and registers it with a queue id; a background STA
 * thread renders it to a frozen bitmap and posts it back to the dispatcher. The thread gives up as
 * soon as a newer id appears. The arguments of the shown image are kept and reused for warping and
 * for pointer hit testing.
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
using ZalroVan.UI.Converters;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;
using ZalroVan.Configurations;
using MapControl;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using VesselDrawer = ZalroVan.UI.Helpers.VesselDrawingHelper;
using GeoTools = MapControl.GeoTools;
using AuxGeoTools = ZalroVan.Auxiliary.GeoTools;

namespace ZalroVan.UI.Layers
{
  internal class AisMapLayer : MapLayer
  {
    /// <summary>
    /// Squared pixel radius for pointer hits (10 px). Comparing squared distances avoids a square
    /// root per vessel.
    /// </summary>
    private const double VesselHighlightSqDistance = 10.0 * 10.0;

    /// <summary>
    /// Snapshot the shown bitmap was drawn from, or null when nothing is shown. Redraw uses it to
    /// warp the old image, and hit testing uses it so the tooltip matches the positions as drawn.
    /// </summary>
    private DrawAisArguments _lastImageArguments = null;
    /// <summary>
    /// Ticket returned by TooltipSynchronizer.ShowTooltip; it is needed later to close that
    /// tooltip.
    /// </summary>
    object _highlightedVesselToolTipTicket = null;
    /// <summary>
    /// Vessel whose tooltip is open, so repeated mouse moves over the same vessel do not reopen it.
    /// </summary>
    TargetViewModel _prevHighighlightVessel = null;

    /// <summary>
    /// Delays the full re-render after viewport changes; its Tick handler stops it, so each start
    /// yields one render.
    /// </summary>
    private readonly DispatcherTimer _redrawTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0, 200) };
    /// <summary>
    /// Holds the latest requested drawing arguments with an id; threads compare ids to see whether
    /// their request is still the current one.
    /// </summary>
    private readonly DrawingQueue<DrawAisArguments> _drawingQueue = new DrawingQueue<DrawAisArguments>();
    private Point _lastMousePoint = new Point(-128, -128);

    public static readonly DependencyProperty AisDataProperty = DependencyProperty.Register("AisData", typeof(BindingList<TargetViewModel>),
      typeof(AisMapLayer), new PropertyMetadata(null, OnAisChanged));

    public BindingList<TargetViewModel> AisData
    {
      get { return (BindingList<TargetViewModel>)GetValue(AisDataProperty); }
      set { SetValue(AisDataProperty, value); }
    }

    public AisMapLayer()
    {
      // ParentMap is read only after Loaded, when Initialize wires viewport and mouse handlers.
      Loaded += (sender, args) => Initialize();

      _redrawTimer.Tick += (sender, args) =>
      {
        // Stopping first makes the timer one-shot; the full render then uses the map state at tick
        // time.
        _redrawTimer.Stop();
        StartRedrawThread();
      };
    }

    public void Initialize()
    {
      // Without a parent map no handlers are attached, so the layer never redraws on pan or zoom.
      if (ParentMap == null)
        return;

      ParentMap.ViewportChanged += (sender, args) => Redraw();
      ParentMap.MouseMove += OnMouseMove;
    }

    private void Redraw()
    {
      // Redraw can be reached from list change events; it re-posts itself to the dispatcher
      // because it touches Children and dependency properties.
      if (!Dispatcher.CheckAccess())
      {
        Dispatcher.BeginInvoke(new Action(Redraw));
        return;
      }

      // A hidden layer or missing data drops the image and the snapshot, which also disables
      // tooltip hit testing.
      if (ParentMap == null || Visibility != Visibility.Visible || AisData == null)
      {
        Children.Clear();
        _lastImageArguments = null;
        return;
      }

      // Fast path: the existing bitmap is transformed from its drawn center and zoom to the
      // current ones for immediate feedback, and the timer schedules an exact render. With no
      // image yet, drawing starts right away instead.
      if (Children.Count > 0 && _lastImageArguments != null)
      {
        var transform = MapLayerAuxiliary.GetTransformForImage(ParentMap.ViewportTransform, ParentMap.MapTransform, _lastImageArguments,
          new DrawAisArguments { MapCenter = ParentMap.Center, MapZoom = ParentMap.ZoomLevel });
        foreach (UIElement child in Children)
          child.RenderTransform = transform;
      }
      else
      {
        StartRedrawThread();
        return;
      }

      _redrawTimer.Start();
    }

    private void StartRedrawThread()
    {
      if (ParentMap == null)
        return;

      // The viewport transform is frozen and the list is copied so the background thread reads a
      // stable state. The TargetViewModel items themselves are still shared.
      DrawAisArguments arguments = new DrawAisArguments
      {
        MapTransform = ParentMap.MapTransform,
        ViewportTransform = (MatrixTransform)ParentMap.ViewportTransform.GetCurrentValueAsFrozen(),
        MapBounding = ParentMap.BoundingRect,
        MapCenter = ParentMap.Center,
        MapSize = ParentMap.RenderSize,
        MapZoom = ParentMap.ZoomLevel,
        AisData = AisData != null
          ? AisData.ToList()
          : new List<TargetViewModel>()
      };

      // Registering new parameters gives a new id, which makes every earlier drawing thread quit
      // at its next id check.
      uint taskId = _drawingQueue.SetParameters(arguments);

      // STA is needed to build WPF visuals on this thread; being a background thread, it does not
      // keep the process alive.
      Thread drawingThread = new Thread(AisDrawyingMethod)
      {
        ApartmentState = ApartmentState.STA,
        IsBackground = true
      };
      drawingThread.Start(taskId);
    }

    private void AisDrawyingMethod(object arg)
    {
      uint currentId = (uint)arg;
      uint id;
      var arguments = _drawingQueue.GetParameters(out id);
      // A newer request replaced the parameters before this thread read them, so that newer thread
      // does the work.
      if (id != currentId)
        return; // already on another task

      List<VesselVisualInfo> vesselVisualInfo = new List<VesselVisualInfo>();

      var visualHost = DrawAis(arguments.MapBounding, new Rect(arguments.MapSize), arguments.ViewportTransform, arguments.MapTransform, arguments.MapZoom, arguments.AisData, vesselVisualInfo);
      // The id is checked again after each costly step (drawing, rendering, dispatching) so stale
      // work stops early.
      if (_drawingQueue.CurrentId != currentId || visualHost == null)
        return; // interrupted

      // The bitmap matches the map size at 96 DPI. Freezing it lets the dispatcher thread use it.
      var bitmap = new RenderTargetBitmap((int)arguments.MapSize.Width, (int)arguments.MapSize.Height, 96, 96, PixelFormats.Pbgra32);
      bitmap.Render(visualHost);
      bitmap.Freeze();
      if (_drawingQueue.CurrentId != currentId)
        return; //interrupted

      Dispatcher.BeginInvoke(new Action(() =>
      {
        // Re-checked on the UI thread because a newer request may have arrived while this action
        // waited in the queue.
        if (_drawingQueue.CurrentId != currentId)
          return; // interrupted

        Image image = new Image
        {
          Source = bitmap,
          IsHitTestVisible = false,
          HorizontalAlignment = HorizontalAlignment.Center,
          VerticalAlignment = VerticalAlignment.Center
        };
        // The map may have moved during drawing, so the image is transformed from the drawn state
        // to the current center and zoom.
        image.RenderTransform = MapLayerAuxiliary.GetTransformForImage(arguments.ViewportTransform, arguments.MapTransform, arguments,
          new DrawAisArguments { MapCenter = ParentMap.Center, MapZoom = ParentMap.ZoomLevel });
        Panel.SetZIndex(image, 1);
        Children.Clear();
        Children.Add(image);

        // Set only after the image is in place, so fast-path warps and hit tests always refer to
        // what is displayed.
        _lastImageArguments = arguments;
      }));
    }

    /// <summary>
    /// Builds all visuals for one snapshot. For each target with a position it adds the vessel
    /// symbol, an 18-pixel exclusion rectangle and a record for name placement, then optionally the
    /// track visuals. Name labels come last, once every vessel rectangle is known. Returns null for
    /// null data.
    /// </summary>
    private static VisualHost DrawAis(LocationRect mapBounding, Rect viewportRect, MatrixTransform viewportTransform, MapTransform mapTransform,
      double mapZoom, IEnumerable<TargetViewModel> aisDatas, List<VesselVisualInfo> vesselVisualInfo)
    {
      if (aisDatas == null)
        return null;

      vesselVisualInfo.Clear();

      var aisBounding = new LocationRect(mapBounding.North, GeoTools.MapLongitudeTo180_180(mapBounding.West), mapBounding.South, GeoTools.MapLongitudeTo180_180(mapBounding.East));
      var targetColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.AisVessel);
      // Weaker shade: same alpha, each RGB channel halved, e.g. (255, 200, 100, 50) becomes (255,
      // 100, 50, 25).
      var colorWeakPen = Color.FromArgb(targetColor.A, (byte)(targetColor.R / 2), (byte)(targetColor.G / 2), (byte)(targetColor.B / 2));
      const double vesselImageHalfSize = 9;

      if (mapBounding.Width > 0 && aisBounding.Width < 1e-10)
        aisBounding.West = GeoTools.MapLongitudeTo180_180(aisBounding.East + 1e-10);

      var vesselDrawCache = new VesselDrawer.VesselDrawCache();
      List<Visual> visualElements = new List<Visual>();
      List<Rect> vesselRectangles = new List<Rect>();

      foreach (var target in aisDatas)
      {
        if (target.LastPosition == null)
          continue;

        // Targets without both coordinates are not drawn; hit testing skips them the same way.
        if (!target.LastPosition.Latitude.HasValue || !target.LastPosition.Longitude.HasValue)
          continue;

        var trackPoint = target.LastPosition;

        var location = new Location(trackPoint.Latitude.GetValueOrDefault(), GeoTools.MapLongitudeTo180_180(trackPoint.Longitude.GetValueOrDefault()));
        // This projection (normalize longitude, fit to bounds, map then viewport transform) is
        // repeated in HighlightVesselOnMousePosition; both must stay identical for tooltips to
        // land on symbols.
        location = AuxGeoTools.TryToPutLocationToRect(mapBounding, location);
        Point imagePoint = viewportTransform.Transform(mapTransform.Transform(location));
        visualElements.Add(VesselDrawer.CreateVesselDrawingVisualElement(trackPoint, imagePoint, targetColor, colorWeakPen, false, null, vesselDrawCache));

        // Square of side 18 centered on the vessel, e.g. point (100,50) gives (91,41) to (109,59).
        // Label placement avoids these rectangles; track labels see only the vessels added so far.
        vesselRectangles.Add(new Rect(new Point(imagePoint.X - vesselImageHalfSize, imagePoint.Y - vesselImageHalfSize),
          new Size(vesselImageHalfSize * 2, vesselImageHalfSize * 2)));
        vesselVisualInfo.Add(new VesselVisualInfo { TrackPoint = trackPoint, MapPoint = imagePoint, VesselName = target.Name, IsNameOnRightSide = null });

        if (!target.IsTrackVisible || target.Track == null)
          continue;

        // Each track point is paired with index -1 before being split into separately drawn
        // curves.
        List<List<Tuple<TrackPoint, int>>> filteredPoints = FilterPoints(target.Track.Select(p => new Tuple<TrackPoint, int>(p, -1)).ToList());

        List<Tuple<Transform, TrackPoint, Point>> onTrackSymbols = new List<Tuple<Transform, TrackPoint, Point>>();
        foreach (var curve in filteredPoints)
        {
          var pathGeometry = ConstructTrackCurvePathGeometry(curve, mapBounding, viewportTransform, mapTransform);

          var transforms = ConstructTransformsForVesselOnTrackSymbols(curve, mapBounding, viewportTransform, mapTransform);
          onTrackSymbols.AddRange(transforms);

          DrawingVisual drawingVisual = new DrawingVisual();
          using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            drawingContext.DrawGeometry(null, new Pen(new SolidColorBrush(CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.AisVessel)), 1) { MiterLimit = 1 }, pathGeometry);
          visualElements.Add(drawingVisual);
        }

        // On-track symbols and their time/speed labels appear only when zoomed in beyond level 10.
        if (mapZoom > 10)
        {
          foreach (var transform in onTrackSymbols)
          {
            var vesselOnTrackSymbol = VesselDrawer.CreateVesselOnTrackSymbolPathGeometry();
            var vesselOnTrackSymbolDrawing = new DrawingVisual { Transform = transform.Item1 };
            using (DrawingContext dc = vesselOnTrackSymbolDrawing.RenderOpen())
              dc.DrawGeometry(new SolidColorBrush(CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.AisVessel)), new Pen(new SolidColorBrush(CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.AisVessel)), 1) { MiterLimit = 1 }, vesselOnTrackSymbol);
            visualElements.Add(vesselOnTrackSymbolDrawing);
          }

          // Passed by ref to every label call for this target, so the helper can carry a text size
          // from one call to the next.
          Size? textSizeHolder = null; //reusable var
          var dateTimeConverter = new DateTimeConverter();
          var speedConverter = new SpeedConverter();
          foreach (var transform in onTrackSymbols)
          {
            // Label text is the UTC timestamp, two spaces, then the formatted speed; a missing
            // timestamp becomes the default DateTime.
            string info = (dateTimeConverter.Convert(transform.Item2.TimeStamp.GetValueOrDefault(), null, "ShowUTC", null) as string) + "  "
              + (speedConverter.Convert(transform.Item2.Speed, null, null, null) as string);
            UIElement onTrackPositionInfo = VesselDrawer.DrawVesselTrackIntermediatePointInfo(transform.Item3, info, CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.AisVessel),
              ref textSizeHolder, vesselRectangles);
            if (onTrackPositionInfo != null)
              visualElements.Add(onTrackPositionInfo);
          }
        }
      }

      // Names are placed after the loop so every vessel rectangle is available to the helper,
      // which reports which side it chose.
      foreach (var info in vesselVisualInfo)
      {
        Point point = info.MapPoint;
        string name = info.VesselName;
        bool? isNameOnRight = null;
        var vesselName = VesselDrawer.DrawVesselName(point, name, viewportRect, targetColor, false, vesselRectangles, ref isNameOnRight);
        if (vesselName != null)
        {
          visualElements.Add(vesselName);
          info.IsNameOnRightSide = isNameOnRight;
        }
      }

      VisualHost visualHost = new VisualHost(visualElements);
      Panel.SetZIndex(visualHost, 1);
      return visualHost;
    }

    /// <summary>
    /// Returns, for each track point inside the visible longitude range, a transform that rotates
    /// by course in degrees (0 when missing) and then translates to the screen point. The point and
    /// its screen position are returned with it. Rotating before translating turns the symbol
    /// around its own origin.
    /// </summary>
    private static List<Tuple<Transform, TrackPoint, Point>> ConstructTransformsForVesselOnTrackSymbols(List<Tuple<TrackPoint, int>> curve, LocationRect mapBounding, MatrixTransform viewportTransform,
      MapTransform mapTransform)
    {
      var aisBounding = new LocationRect(mapBounding.North, GeoTools.MapLongitudeTo180_180(mapBounding.West), mapBounding.South, GeoTools.MapLongitudeTo180_180(mapBounding.East));
      // If normalizing collapses a view of non-zero width to zero width, West is moved just past
      // East so the bounds are not empty.
      if (mapBounding.Width > 0 && aisBounding.Width < 1e-10)
        aisBounding.West = GeoTools.MapLongitudeTo180_180(aisBounding.East + 1e-10);

      List<Tuple<Transform, TrackPoint, Point>> vesselOnTrackTransformCenterList = new List<Tuple<Transform, TrackPoint, Point>>();
      foreach (var trackPoint in curve)
      {
        var location = new Location(trackPoint.Item1.Latitude.GetValueOrDefault(), GeoTools.MapLongitudeTo180_180(trackPoint.Item1.Longitude.GetValueOrDefault()));

        // Points outside the view get no symbol and hence no label.
        if (!aisBounding.IsContain(location))
          continue;

        location = AuxGeoTools.TryToPutLocationToRect(mapBounding, location);
        Point imagePoint = viewportTransform.Transform(mapTransform.Transform(location));

        var transform = new TransformGroup();
        transform.Children.Add(new RotateTransform(trackPoint.Item1.Course.GetValueOrDefault()));
        transform.Children.Add(new TranslateTransform(imagePoint.X, imagePoint.Y));

        vesselOnTrackTransformCenterList.Add(new Tuple<Transform, TrackPoint, Point>(transform, trackPoint.Item1, imagePoint));
      }
      return vesselOnTrackTransformCenterList;
    }

    /// <summary>
    /// Turns one curve into polyline figures that cross the antimeridian correctly. Each leg is
    /// drawn at up to two copies shifted by multiples of 360° near the map center. Two accumulators
    /// (one per copy) extend while a new leg starts where the last one ended; otherwise they are
    /// flushed as figures.
    /// </summary>
    private static PathGeometry ConstructTrackCurvePathGeometry(List<Tuple<TrackPoint, int>> curve, LocationRect mapBounding,
      MatrixTransform viewportTransform, MapTransform mapTransform)
    {
      if (curve.Count < 2)
        return null;

      List<PathFigure> figures = new List<PathFigure>();
      var incompleteLineList = new List<Point>[] { new List<Point>(), new List<Point>() };

      for (int i = 1; i < curve.Count; i++)
      {
        var prev = new Location(curve[i - 1].Item1.Latitude.GetValueOrDefault(), curve[i - 1].Item1.Longitude.GetValueOrDefault());
        var cur = new Location(curve[i].Item1.Latitude.GetValueOrDefault(), curve[i].Item1.Longitude.GetValueOrDefault());
        // Unwraps the leg to its short way round, e.g. prev 179, cur -179: (-358/360) rounds to
        // -1, so cur becomes 181 and the leg spans 2°, not 358°.
        cur.Longitude = cur.Longitude - 360 * Math.Round((cur.Longitude - prev.Longitude) / 360);
        var rect = new LocationRect(Math.Min(prev.Latitude, cur.Latitude), Math.Min(prev.Longitude, cur.Longitude), Math.Max(prev.Latitude, cur.Latitude),
          Math.Max(prev.Longitude, cur.Longitude));

        double mapCenterDiff = mapBounding.Center.Longitude - rect.Center.Longitude;
        // addLongitude is the smallest multiple of 360 not below the center offset, and
        // subLongitude is 360 less, so the two copies bracket the view center. E.g. offset 20
        // gives +360 and 0; offset 0 gives 0 and -360.
        double addLongitude = 360 * (int)Math.Ceiling(mapCenterDiff / 360);
        double subLongitude = addLongitude - 360.0;

        var rectAdd = new LocationRect(rect.North, rect.West + addLongitude, rect.South, rect.East + addLongitude);
        var rectSub = new LocationRect(rect.North, rect.West + subLongitude, rect.South, rect.East + subLongitude);

        List<Tuple<Point, Point>> pointList = new List<Tuple<Point, Point>>();
        // A copy is kept only if it reaches into the visible longitude range.
        if (rectAdd.West < mapBounding.East)
        {
          Location l1 = new Location(prev.Latitude, prev.Longitude + addLongitude);
          Location l2 = new Location(cur.Latitude, cur.Longitude + addLongitude);

          Point p1 = viewportTransform.Transform(mapTransform.Transform(l1));
          Point p2 = viewportTransform.Transform(mapTransform.Transform(l2));
          pointList.Add(new Tuple<Point, Point>(p1, p2));
        }
        if (mapBounding.West < rectSub.East)
        {
          Location l1 = new Location(prev.Latitude, prev.Longitude + subLongitude);
          Location l2 = new Location(cur.Latitude, cur.Longitude + subLongitude);
          Point p1 = viewportTransform.Transform(mapTransform.Transform(l1));
          Point p2 = viewportTransform.Transform(mapTransform.Transform(l2));
          pointList.Add(new Tuple<Point, Point>(p1, p2));
        }

        bool[] listProcessed = new bool[2];
        // Each candidate segment is attached to an accumulator whose last point equals the segment
        // start exactly. Each accumulator takes at most one segment per leg.
        for (int k = pointList.Count - 1; k >= 0; k--)
          for (int j = 0; j < 2; j++)
          {
            if (incompleteLineList[j].Count > 0 && !listProcessed[j] && incompleteLineList[j].Last() == pointList[k].Item1)
            {
              listProcessed[j] = true;
              incompleteLineList[j].Add(pointList[k].Item2);
              pointList.RemoveAt(k);
              break;
            }
          }

        // An accumulator not extended this leg is flushed if it has a line. It then restarts with
        // a leftover segment, if any.
        for (int j = 0; j < 2; j++)
        {
          if (!listProcessed[j])
          {
            if (incompleteLineList[j].Count > 1)
            {
              figures.Add(ConstructPathFigure(incompleteLineList[j]));
              incompleteLineList[j].Clear();
            }

            if (pointList.Count > 0)
            {
              incompleteLineList[j].Add(pointList.Last().Item1);
              incompleteLineList[j].Add(pointList.Last().Item2);
              pointList.RemoveAt(pointList.Count - 1);
            }
          }
        }
      }

      // Flushes whatever is still open after the last leg.
      for (int j = 0; j < 2; j++)
      {
        if (incompleteLineList[j].Count > 1)
        {
          figures.Add(ConstructPathFigure(incompleteLineList[j]));
          incompleteLineList[j].Clear();
        }
      }

      return new PathGeometry(figures);
    }

    private static PathFigure ConstructPathFigure(List<Point> points)
    {
      if (points.Count < 2)
        return null;
      // Open figure with stroked segments; the track is drawn as a line, not a closed shape.
      return new PathFigure(points[0], points.Skip(1).Select(p => new LineSegment(p, true)), false);
    }

    /// <summary>
    /// Splits a track into curves. Points that move less than 0.0005° in both latitude and
    /// longitude replace the curve's last point rather than adding one. Legs rejected by LegFilter
    /// end the current curve.
    /// </summary>
    private static List<List<Tuple<TrackPoint, int>>> FilterPoints(List<Tuple<TrackPoint, int>> points)
    {
      const double ZeroMovementThreshold = 0.0005; //in degree

      // Short or null input comes back unchanged as the only curve.
      if (points == null || points.Count < 3)
        return new List<List<Tuple<TrackPoint, int>>> { points };

      List<List<Tuple<TrackPoint, int>>> res = new List<List<Tuple<TrackPoint, int>>>();

      var legFilter = new LegFilter();

      List<Tuple<TrackPoint, int>> list = new List<Tuple<TrackPoint, int>>(points.Count);

      for (int i = 0; i < points.Count - 1; i++)
      {
        TrackPoint pt1 = points[i].Item1;
        TrackPoint pt2 = points[i + 1].Item1;
        // E.g. a change of 0.0003° latitude and 0.0001° longitude counts as no movement.
        if (Math.Abs(pt2.Latitude.GetValueOrDefault() - pt1.Latitude.GetValueOrDefault()) < ZeroMovementThreshold
          && Math.Abs(pt2.Longitude.GetValueOrDefault() - pt1.Longitude.GetValueOrDefault()) < ZeroMovementThreshold)
        {
          if (list.Count > 0)
          {
            int index = list[list.Count - 1].Item2;
            // The newer point takes the last slot, keeping its index, so the curve ends at the
            // latest point of a stationary run.
            list[list.Count - 1] = new Tuple<TrackPoint, int>(points[i + 1].Item1, index);
          }

          continue;
        }

        if (legFilter.IsLegSkipped(pt1, pt2))
        {
          // A curve is kept only with at least two points. On the final leg execution falls
          // through, so that leg still starts a fresh curve.
          if (list.Count > 1)
            res.Add(list);
          list = new List<Tuple<TrackPoint, int>>(points.Count - i);

          if (i != points.Count - 2)
            continue;
        }

        int curIndex = -1;
        // With every index -1, as DrawAis supplies, this split does not happen.
        if (list.Count > 1 && list[list.Count - 1].Item2 != curIndex)
        {
          if (list.Count > 1)
            res.Add(list);
          list = new List<Tuple<TrackPoint, int>>(points.Count - i);
        }

        // A fresh curve starts with the leg's first point, then gets its second.
        if (list.Count == 0)
          list.Add(new Tuple<TrackPoint, int>(points[i].Item1, curIndex));
        list.Add(new Tuple<TrackPoint, int>(points[i + 1].Item1, curIndex));
      }

      if (list.Count > 0)
        res.Add(list);

      // If every leg was stationary, the result is a one-point curve holding the last point; it
      // yields a symbol but no line.
      if (res.Count < 1)
        res.Add(new List<Tuple<TrackPoint, int>> { points[points.Count - 1] });

      return res;
    }

    #region Tooltip

    private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
    {
      if (ParentMap == null || Visibility != Visibility.Visible)
        return;

      // The position is relative to ParentMap, matching the coordinates the bitmap was drawn in.
      _lastMousePoint = mouseEventArgs.GetPosition(ParentMap);

      HighlightVesselOnMousePosition(_lastMousePoint);
    }

    /// <summary>
    /// Finds the nearest vessel within 10 px in the drawn snapshot. The tooltip changes only when
    /// that vessel differs from the one already shown, including a change to or from none.
    /// </summary>
    private void HighlightVesselOnMousePosition(Point mousePosition)
    {
      if (_lastImageArguments == null)
        return;

      double minDistance = double.MaxValue;
      TargetViewModel targetOnPointer = null;
      foreach (var aisTarget in _lastImageArguments.AisData)
      {
        if (aisTarget.LastPosition == null)
          continue;

        if (!aisTarget.LastPosition.Latitude.HasValue || !aisTarget.LastPosition.Longitude.HasValue)
          continue;

        var location = new Location(aisTarget.LastPosition.Latitude.Value, GeoTools.MapLongitudeTo180_180(aisTarget.LastPosition.Longitude.Value));
        location = AuxGeoTools.TryToPutLocationToRect(_lastImageArguments.MapBounding, location);
        Point imagePoint = _lastImageArguments.ViewportTransform.Transform(_lastImageArguments.MapTransform.Transform(location));
        var sqDistance = (mousePosition.X - imagePoint.X) * (mousePosition.X - imagePoint.X) + (mousePosition.Y - imagePoint.Y) * (mousePosition.Y - imagePoint.Y);

        // Outside the radius the vessel cannot win; inside it, the smallest squared distance wins.
        if (sqDistance > VesselHighlightSqDistance)
          continue;
        if (sqDistance < minDistance)
        {
          targetOnPointer = aisTarget;
          minDistance = sqDistance;
        }
      }

      if (targetOnPointer == _prevHighighlightVessel)
        return;
      if (_highlightedVesselToolTipTicket != null)
      {
        TooltipSynchronizer.Instance.CloseTooltip(_highlightedVesselToolTipTicket);
        _highlightedVesselToolTipTicket = null;
        _prevHighighlightVessel = null;
      }

      // The match is looked up in the live list, so a vessel already removed from AisData gets no
      // tooltip, although the old one is still closed.
      foreach (var aisTarget in AisData)
      {
        if (aisTarget == targetOnPointer)
        {
          _prevHighighlightVessel = aisTarget;
          // The tooltip uses this layer's z-index and the "TolTipStyle" resource.
          _highlightedVesselToolTipTicket = TooltipSynchronizer.Instance.ShowTooltip(Panel.GetZIndex(this), GetTooltipObjectAisTarget(aisTarget),
            FindResource("TolTipStyle") as Style);
        }
      }
    }

    /// <summary>
    /// Two-column label/value grid with a 5 px spacer column. The name row is always present;
    /// position rows appear only with a last position, ETA only when not DateTime.MinValue, and
    /// destination only when not blank.
    /// </summary>
    private static Grid GetTooltipObjectAisTarget(TargetViewModel aisData)
    {
      Grid grid = new Grid();
      grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
      grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });
      grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

      List<Tuple<string, string>> itemList = new List<Tuple<string, string>>
      {
        Tuple.Create("Vessel Name: ", String.IsNullOrWhiteSpace(aisData.Name) ? "<N/A>" : aisData.Name)
      };

      var tp = aisData.LastPosition;
      if (tp != null)
      {
        itemList.AddRange(new List<Tuple<string, string>>
         {
           Tuple.Create("Report: ", (string)new DateTimeConverter().Convert(tp.TimeStamp, null, "ShowUTC", null)),
           Tuple.Create("Latitude: ", (string)new LatitudeConverter().Convert(tp.Latitude, null, null, null)),
           Tuple.Create("Longitude: ", (string)new LongitudeConverter().Convert(tp.Longitude, null, null, null)),
           Tuple.Create("Speed: ", (string)new SpeedConverter().Convert(tp.Speed, null, null, null)),
           Tuple.Create("Course: ", (string)new CourseConverter().Convert(tp.Course, null, null, null))
         });
      }

      if (aisData.Eta != DateTime.MinValue)
        itemList.Add(Tuple.Create("ETA: ", (string)new DateTimeConverter().Convert(aisData.Eta, null, "ShowUTC", null)));

      if (!String.IsNullOrWhiteSpace(aisData.Destination))
        itemList.Add(Tuple.Create("Destination: ", aisData.Destination));

      int rowIx = 0;
      foreach (var item in itemList)
      {
        grid.RowDefinitions.Add(new RowDefinition());

        TextBlock itemTextBlock = new TextBlock { Text = item.Item1 };
        Grid.SetRow(itemTextBlock, rowIx);
        Grid.SetColumn(itemTextBlock, 0);
        grid.Children.Add(itemTextBlock);

        TextBlock valueTextBlock = new TextBlock
        {
          Text = item.Item2,
          TextAlignment = TextAlignment.Left,
          HorizontalAlignment = HorizontalAlignment.Left
        };
        Grid.SetRow(valueTextBlock, rowIx);
        Grid.SetColumn(valueTextBlock, 2);
        grid.Children.Add(valueTextBlock);

        rowIx++;
      }
      return grid;
    }

    #endregion

    #region AisData binding 

    private static void OnAisChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // Moves the ListChanged subscription from the old list to the new one so that only the bound
      // list triggers redraws, then redraws once for the swap itself.
      var layer = (AisMapLayer)d;

      var oldList = e.OldValue as BindingList<TargetViewModel>;
      if (oldList != null)
        layer.UnsubscribeFromListChangedEvent(oldList);
      var newList = e.NewValue as BindingList<TargetViewModel>;
      if (newList != null)
        layer.SubscribeToListChangedEvent(newList);

      layer.Redraw();
    }

    private void SubscribeToListChangedEvent(BindingList<TargetViewModel> list)
    {
      list.ListChanged += SourceListChanged;
    }

    private void UnsubscribeFromListChangedEvent(BindingList<TargetViewModel> list)
    {
      list.ListChanged -= SourceListChanged;
    }

    private void SourceListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
    {
      // Any list change triggers a redraw; Redraw marshals to the UI thread when needed.
      Redraw();
    }

    #endregion
  }
}
