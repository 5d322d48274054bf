/*
 * Draws user objects on a MapControl layer, keeps them in step with a bound tree of category view
 * models, and highlights the object under the mouse. Points are drawn as pin images, line strings
 * as polylines and polygons as filled areas. Setting UserObjects merges the tree into
 * _userObjectInfos, subscribes to the tree's lists and redraws. Later list changes merge again
 * (unless only an item changed) and redraw, and so does each viewport change. Redraw rebuilds an
 * object's visuals only when its visibility, highlight, selection, symbol height or antimeridian
 * shifts differ from what it last drew. Each visual carries its object's Id in Tag, which the
 * mouse-move hit test reads back to pick the cache entry to highlight and describe in a tooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MapControl;
using ZalroVan.BL.UserObjects;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models.UserObjects;
using GeoTools = ZalroVan.Auxiliary.GeoTools;
using MapGeoTools = MapControl.GeoTools;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// Map layer whose Children are the visuals of the cached user objects; Redraw adds and removes
    /// them, and MergeUserObjectsWithLocalCache removes the visuals of replaced or vanished
    /// entries.
    /// </summary>
    internal class UserObjectLayer : MapLayer
    {
        /// <summary>
        /// Dependency property for the bound category tree; every change of value, including to
        /// null, runs OnUserObjectsChanged, which merges, resubscribes and redraws in that order.
        /// </summary>
        public static readonly DependencyProperty UserObjectsProperty = DependencyProperty.Register(
                "UserObjects",
                typeof(BindingList<UserObjectCategoryViewModel>),
                typeof(UserObjectLayer),
                new PropertyMetadata(null, OnUserObjectsChanged));

        /// <summary>
        /// Z-index values for drawn visuals: areas lowest, lines above them and pins on top, so a
        /// hit test over a pin lying on a line or area returns the pin first.
        /// </summary>
        private const int AreaObjectPriority = 0;
        private const int LinearObjectPriority = 1;
        private const int PointObjectPriority = 2;
        /// <summary>
        /// Upper size limits, in device-independent units, for the tooltip panel built by
        /// GetUserObjectTooltip; longer text wraps and is cut at these bounds.
        /// </summary>
        private static double _maxTooltipWidth = 200;
        private static double _maxTooltipHeight = 250;
        /// <summary>
        /// Drawing state per user object, keyed by the object's Id; it also serves as the lock that
        /// serializes Redraw, MergeUserObjectsWithLocalCache and the hit-test lookup.
        /// </summary>
        private readonly Dictionary<int, UserObjectInfo> _userObjectInfos = new Dictionary<int, UserObjectInfo>();
        /// <summary>
        /// Lists that currently have OnUserObjectCollectionChanged attached, so a resubscription
        /// can detach those that left the tree and skip those already attached.
        /// </summary>
        private readonly List<IBindingList> _subscribedCollections = new List<IBindingList>();
        private bool _isInitialized;
        /// <summary>
        /// Opaque handle returned by TooltipSynchronizer for the open tooltip; null when none is
        /// open, and passed back to close it.
        /// </summary>
        private object _tooltipTicket;
        /// <summary>
        /// Entry whose view model currently has IsHighlighted set by this layer, so it can be
        /// cleared when the mouse moves away or onto another object.
        /// </summary>
        private UserObjectInfo _highlightedObject;

        public UserObjectLayer()
        {
            // Stretching lets the layer cover the whole map area rather than shrinking to its
            // content.
            this.HorizontalAlignment = HorizontalAlignment.Stretch;
            this.VerticalAlignment = VerticalAlignment.Stretch;

            this.MouseMove += OnMouseMove;
            this.MouseLeave += OnMouseLeave;

            // The command is created once here and exposed through a property with a private
            // setter, so bindings see one instance for the layer's lifetime.
            GoToUserObjectCommand = new DelegateCommand(GoToUserObject);
        }
        
        public BindingList<UserObjectCategoryViewModel> UserObjects
        {
            get { return (BindingList<UserObjectCategoryViewModel>)GetValue(UserObjectsProperty); }
            set { SetValue(UserObjectsProperty, value); }
        }

        /// <summary>
        /// Command that takes a UserObjectViewModel as its parameter and zooms the parent map to
        /// that object's geography; other parameters are ignored.
        /// </summary>
        public ICommand GoToUserObjectCommand
        {
            get; private set;
        }

        /// <summary>
        /// A pan or zoom can change the symbol height and which antimeridian copies are in view, so
        /// each viewport change runs a Redraw pass before the base handling.
        /// </summary>
        protected override void OnViewportChanged()
        {
            Redraw();
            base.OnViewportChanged();
        }
        
        /// <summary>
        /// Only sets the initialization flag on the first Redraw; later calls return at once.
        /// </summary>
        private void LateInitialize()
        {
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;
        }

        /// <summary>
        /// Brings the visuals of every cached object in line with its view model, rebuilding an
        /// object only when something it was drawn with has changed.
        /// </summary>
        private void Redraw()
        {
            // Redraw can be reached from list-change events on any thread; it queues itself onto
            // the UI thread and returns before the pass runs, because Children may only be touched
            // there.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(Redraw));
                return;
            }

            // Nothing is drawn or removed while the layer is detached or hidden; cached state
            // stays as it was until a later pass.
            if (ParentMap == null || Visibility != Visibility.Visible)
            {
                return;
            }

            if (!_isInitialized)
            {
                LateInitialize();
            }

            lock (_userObjectInfos)
            {
                try
                {
                    var mapBounding = ParentMap.BoundingRect;
                    var zoomLevel = ParentMap.ZoomLevel;
                    // Symbol heights grow with zoom. At zoom 7, normal pins get 23 (halfway from
                    // 14 to 32) and highlighted ones get 29.
                    var maxSymbolHeight = GetMaxSymbolHeight(zoomLevel, 32, 14);
                    var maxHighlightedSymbolHeight = GetMaxSymbolHeight(zoomLevel, 42, 16);

                    foreach (var userObjectInfo in _userObjectInfos)
                    {
                        var userObjectController = userObjectInfo.Value;

                        if (userObjectController.UserObject.UserObject.Geography == null)
                        {
                            continue;
                        }

                        // A selected object is drawn the same as a hovered one: bigger pin,
                        // thicker stroke and a stronger fill.
                        var isHighlited = userObjectController.UserObject.IsHighlighted || userObjectController.UserObject.IsSelected;
                        var symbolHeight = isHighlited ? maxHighlightedSymbolHeight : maxSymbolHeight;

                        // The existing visuals are reused only if this entry was drawn before, the
                        // antimeridian shifts recomputed for the current map bounds match the
                        // stored ones element by element, and highlight, visibility and selection
                        // all match what was rendered.
                        if (userObjectController.CoordinatesCorrectionState != null &&
                            userObjectController.CoordinatesCorrectionState.SequenceEqual(GetCorrectCoordinatesParameters(mapBounding, userObjectController.UserObject.UserObject.Geography)) &&
                            userObjectController.IsRenderedHighlighted == userObjectController.UserObject.IsHighlighted &&
                            userObjectController.IsRendered == userObjectController.UserObject.IsVisible &&
                            userObjectController.IsRenderedSelected == userObjectController.UserObject.IsSelected)
                        {
                            // Only point objects store a double in Tag. For the other objects the
                            // flags above decide alone; a point is redrawn only when the
                            // zoom-dependent pin height has changed.
                            if (!(userObjectController.Tag is double) || Math.Abs((double) userObjectController.Tag - symbolHeight) <= float.Epsilon)
                            {
                                continue;
                            }
                        }

                        // Old visuals are removed before any new ones are built, so an object
                        // never shows two generations of shapes at once.
                        if (userObjectController.VisualElements != null && userObjectController.VisualElements.Count > 0)
                        {
                            foreach (var oldVisualElement in userObjectController.VisualElements)
                            {
                                Children.Remove(oldVisualElement);
                            }
                            userObjectController.VisualElements = null;
                        }

                        // Once its old visuals are removed, a hidden object gets no new ones;
                        // IsRendered false makes the skip check fail until it is visible again.
                        if (!userObjectController.UserObject.IsVisible)
                        {
                            userObjectController.IsRendered = false;
                            continue;
                        }

                        // Highlighting adds one unit to the style's stroke thickness; a style with
                        // thickness 0 gives a 1-unit stroke when highlighted.
                        var strokeSize = userObjectController.StrokeThickness + (isHighlited ? 1 : 0);
                        // No fill colour in the style means no fill brush, so polygons draw as
                        // outlines only; the stroke never changes colour on highlight.
                        var fillBrush = userObjectController.Fill.HasValue
                                            ? new SolidColorBrush(isHighlited
                                                                      ? MakeHighlightedFillColor(
                                                                          userObjectController.Fill.Value)
                                                                      : userObjectController.Fill.Value)
                                            : null;
                        var strokeBrush = userObjectController.Stroke.HasValue
                                              ? new SolidColorBrush(userObjectController.Stroke.Value)
                                              : null;

                        // DrawGeometry appends one (right, left) shift pair per point, line string
                        // or polygon it draws, in traversal order; this list is stored and
                        // compared on later passes.
                        var coordinatesCorrecionState = new List<Tuple<double?, double?>>();
                        var geography = userObjectController.UserObject.UserObject.Geography;
                        var visualElements = DrawGeometry(mapBounding, geography, symbolHeight,
                                                          fillBrush, strokeBrush,
                                                          strokeSize, coordinatesCorrecionState);

                        userObjectController.VisualElements = visualElements;
                        userObjectController.CoordinatesCorrectionState = coordinatesCorrecionState.ToArray();
                        foreach (var visualElement in visualElements)
                        {
                            // The object's Id goes on every visual, so FindUserObjectInPosition
                            // can map a hit element back to its cache entry.
                            visualElement.Tag = userObjectController.UserObject.UserObject.Id;
                            Children.Add(visualElement);
                        }
                        userObjectController.IsRendered = true;
                        userObjectController.IsRenderedHighlighted = userObjectController.UserObject.IsHighlighted;
                        userObjectController.IsRenderedSelected = userObjectController.UserObject.IsSelected;
                        userObjectController.RenderedGeography = geography;
                        // Only points depend on symbol height, so only they record it for the skip
                        // check.
                        if (geography.GeometryType == Wkx.GeometryType.Point)
                        {
                            userObjectController.Tag = symbolHeight;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Closes any open tooltip, then looks up the object under the mouse, highlights it and
        /// opens a fresh tooltip for it.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The tooltip is closed on every move and reopened below, so it always shows the
            // object now under the cursor.
            RemoveCurrentToolTip();

            if (ParentMap == null || Visibility != Visibility.Visible)
            {
                ClearHighlight();
                return;
            }

            var userObjectInfo = FindUserObjectInPosition(e.GetPosition(this));
            if (userObjectInfo == null)
            {
                ClearHighlight();
                return;
            }

            // Moving straight from one object to another clears the old highlight first, so only
            // one object is highlighted by this layer at a time.
            if (userObjectInfo != _highlightedObject)
            {
                ClearHighlight();
            }

            var userObject = userObjectInfo.UserObject;
            // Setting the flag does not draw anything here; a later Redraw sees it differ from
            // IsRenderedHighlighted and rebuilds the object.
            userObject.IsHighlighted = true;
            _highlightedObject = userObjectInfo;

            var text = GetUserObjectTooltip(userObject);
            // FindResource searches the element tree and application resources and throws if the
            // key is missing; "as" gives null if the resource is not a Style.
            string key = "TolTipStyle";
            var tooltipStyle = FindResource(key) as Style;
            // The layer's own z-index goes with the request, and the returned ticket is kept so
            // RemoveCurrentToolTip can close exactly this tooltip.
            _tooltipTicket = TooltipSynchronizer.Instance.ShowTooltip(GetZIndex(this), text, tooltipStyle);
        }

        /// <summary>
        /// Leaving the layer closes the tooltip and drops the highlight, since no mouse-move will
        /// arrive to do it.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            RemoveCurrentToolTip();
            ClearHighlight();
        }

        /// <summary>
        /// Reconciles event subscriptions with the lists in the current tree. Each list already
        /// subscribed starts as a candidate for removal; walking the tree strikes off those still
        /// present and subscribes new ones. The candidates left over are detached.
        /// </summary>
        private void SubscribeToListChangedEvents()
        {
            var collectionsToUnsubscribe = new HashSet<IBindingList>(_subscribedCollections);
            if (UserObjects != null)
            {
                SubscribeCategoryViewModelsToListChangedEvents(UserObjects, collectionsToUnsubscribe);
            }

            // Whatever was not met in the walk has left the tree, so its handler is detached and
            // it is forgotten.
            foreach (var userObjects in collectionsToUnsubscribe)
            {
                userObjects.ListChanged -= OnUserObjectCollectionChanged;
                _subscribedCollections.Remove(userObjects);
            }
        }

        /// <summary>
        /// Walks one category list and its subtree. A list that is already subscribed is kept as
        /// is; otherwise the handler is attached once and the list is recorded.
        /// </summary>
        private void SubscribeCategoryViewModelsToListChangedEvents(BindingList<UserObjectCategoryViewModel> categoryViewModels, HashSet<IBindingList> collectionsToUnsubscribe)
        {
            if (collectionsToUnsubscribe.Contains(categoryViewModels))
            {
                collectionsToUnsubscribe.Remove(categoryViewModels);
            }
            else
            {
                categoryViewModels.ListChanged += OnUserObjectCollectionChanged;
                _subscribedCollections.Add(categoryViewModels);
            }

            // Повторить логику для вложенных категорий и вложенных объектов.
            foreach (var userObjects in categoryViewModels)
            {
                // Each category's own object list is handled the same way, so changes to objects
                // inside a category also reach OnUserObjectCollectionChanged.
                if (collectionsToUnsubscribe.Contains(userObjects.UserObjects))
                {
                    collectionsToUnsubscribe.Remove(userObjects.UserObjects);
                }
                else
                {
                    userObjects.UserObjects.ListChanged += OnUserObjectCollectionChanged;
                    _subscribedCollections.Add(userObjects.UserObjects);
                }

                // Recursion into subcategories means lists at any depth are covered by the same
                // walk and the same candidate set.
                if (userObjects.SubCategories != null)
                {
                    SubscribeCategoryViewModelsToListChangedEvents(userObjects.SubCategories, collectionsToUnsubscribe);
                }
            }
        }

        /// <summary>
        /// Handles changes in any subscribed list. ItemChanged means an existing item's property
        /// changed, which leaves the set of objects as it was, so only a Redraw is needed. Adds,
        /// deletes, moves and resets first re-sync the cache.
        /// </summary>
        private void OnUserObjectCollectionChanged(object sender, ListChangedEventArgs e)
        {
            if (ListChangedType.ItemChanged != e.ListChangedType)
            {
                MergeUserObjectsWithLocalCache();
            }

            Redraw();
        }

        /// <summary>
        /// Re-syncs _userObjectInfos with the object view models now in the tree: new or replaced
        /// entries get a fresh cache entry with style values, and entries no longer in the tree
        /// lose their visuals and are removed.
        /// </summary>
        private void MergeUserObjectsWithLocalCache()
        {
            try
            {
                lock (_userObjectInfos)
                {
                    // With no tree bound, every cache entry and every child visual of the layer is
                    // dropped.
                    if (UserObjects == null)
                    {
                        _userObjectInfos.Clear();
                        Children.Clear();
                        return;
                    }

                    // Starts as all cached Ids; each Id found in the tree is struck off, so what
                    // remains at the end belongs to objects that were removed.
                    var userObjectIds = new HashSet<int>(_userObjectInfos.Keys);

                    Action<UserObjectCategoryViewModel> processViewModel = null;
                    processViewModel = (categoryViewModel) =>
                    {
                        foreach (var userObjectViewModel in categoryViewModel.UserObjects)
                        {
                            // An entry is kept while it holds the same view model. One that the
                            // tree has replaced (it is read again after a save or a delete) is
                            // drawn anew from the new view model, with its new style and geography.
                            var id = userObjectViewModel.UserObject.Id;
                            // Remove returns false for an Id not cached before and also for an Id
                            // already seen earlier in this walk, so if two view models share an Id
                            // the last one met replaces the first.
                            if (!userObjectIds.Remove(id) || _userObjectInfos[id].UserObject != userObjectViewModel)
                            {
                                _userObjectInfos.TryGetValue(id, out var replaced);
                                // The old entry's visuals must go now, because the new entry
                                // starts with no VisualElements and Redraw could not find them to
                                // remove later.
                                replaced?.VisualElements?.ForEach(element => Children.Remove(element));
                                var style = userObjectViewModel.UserObject.VisualStyle;
                                // The new entry has no CoordinatesCorrectionState, so the next
                                // Redraw always draws it. A missing style gives no fill, no stroke
                                // and thickness 0.
                                _userObjectInfos[id] = new UserObjectInfo(userObjectViewModel)
                                {
                                    Fill = style?.FillColor,
                                    Stroke = style?.StrokeColor,
                                    StrokeThickness = style == null ? 0 : style.StrokeThickness,
                                };
                            }
                        }

                        if (categoryViewModel.SubCategories != null)
                        {
                            foreach (var subCategoryViewModel in categoryViewModel.SubCategories)
                            {
                                processViewModel(subCategoryViewModel);
                            }
                        }
                    };

                    foreach (var categoryViewModel in UserObjects)
                    {
                        processViewModel(categoryViewModel);
                    }

                    // Ids left over were not found anywhere in the tree, so their visuals and
                    // cache entries are removed.
                    foreach (var id in userObjectIds)
                    {
                        if (_userObjectInfos[id].VisualElements != null)
                        {
                            _userObjectInfos[id].VisualElements.ForEach(element => Children.Remove(element));
                        }

                        _userObjectInfos.Remove(id);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing when no tooltip is open; otherwise closes it through the synchronizer and
        /// forgets the ticket.
        /// </summary>
        private void RemoveCurrentToolTip()
        {
            if (_tooltipTicket == null)
            {
                return;
            }

            TooltipSynchronizer.Instance.CloseTooltip(_tooltipTicket);
            _tooltipTicket = null;
        }

        /// <summary>
        /// Clears the flag on the view model this layer highlighted and forgets it; highlights set
        /// by other code are not touched.
        /// </summary>
        private void ClearHighlight()
        {
            if (_highlightedObject != null)
            {
                _highlightedObject.UserObject.IsHighlighted = false;
                _highlightedObject = null;
            }
        }

        /// <summary>
        /// Zooms the map to the object's bounding box. Boxes thinner than 15 degrees in either
        /// direction are first widened to 15 around their centre, so a point or short line does not
        /// give a zero-size box.
        /// </summary>
        private void GoToUserObject(object obj)
        {
            var map = ParentMap;
            if (map == null)
            {
                return;
            }

            var userObjectViewModel = obj as UserObjectViewModel;
            if (userObjectViewModel == null || userObjectViewModel.UserObject == null || userObjectViewModel.UserObject.Geography == null)
            {
                return;
            }

            var boundingBox = userObjectViewModel.UserObject.Geography.GetBoundingBox();
            // Example: XMin 10, XMax 12 gives centre 11 and a new X range of 3.5 to 18.5; the Y
            // range is handled the same way below.
            if (boundingBox.XMax - boundingBox.XMin < 15)
            {
                var centerX = (boundingBox.XMax + boundingBox.XMin) / 2;
                boundingBox = new Wkx.BoundingBox(centerX - 7.5, boundingBox.YMin, centerX + 7.5, boundingBox.YMax);
            }

            if (boundingBox.YMax - boundingBox.YMin < 15)
            {
                var centerY = (boundingBox.YMax + boundingBox.YMin) / 2;
                boundingBox = new Wkx.BoundingBox(boundingBox.XMin, centerY - 7.5, boundingBox.XMax, centerY + 7.5);
            }

            // X is used as longitude and Y as latitude, as everywhere else in this class; the
            // rectangle takes its arguments in the same order as the shifted rectangles in
            // CorrectCoordinates.
            var envelope = new LocationRect(boundingBox.YMax, boundingBox.XMin, boundingBox.YMin, boundingBox.XMax);
            map.ZoomToBounds(envelope, 0.2, 13);
        }

        /// <summary>
        /// Maps a point on the layer to the cache entry of the visual under it, or null.
        /// </summary>
        private UserObjectInfo FindUserObjectInPosition(Point position)
        {
            var visualHit = VisualTreeHelper.HitTest(this, position);
            // A hit on the layer itself means empty map area, not an object.
            if (visualHit == null || visualHit.VisualHit == null || visualHit.VisualHit == this)
            {
                return null;
            }

            var frameworkElement = visualHit.VisualHit as FrameworkElement;
            if (frameworkElement == null)
            {
                return null;
            }

            // Drawn visuals carry the object's Id as a boxed int; any other Tag, or none, yields
            // null and no object.
            var userObjectId = frameworkElement.Tag as int?;
            if (userObjectId == null)
            {
                return null;
            }

            UserObjectInfo result;
            lock (_userObjectInfos)
            {
                if (!_userObjectInfos.TryGetValue(userObjectId.Value, out result))
                {
                    return null;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the tooltip content: a bold name line and, when present, a wrapped description.
        /// </summary>
        private static StackPanel GetUserObjectTooltip(UserObjectViewModel userObjectModel)
        {
            var panel = new StackPanel {MaxWidth = _maxTooltipWidth, MaxHeight = _maxTooltipHeight};

            // An edited name takes precedence even when it is empty; an empty or whitespace name
            // shows "<No Name>" in light grey instead of white.
            var name = userObjectModel.EditedName == null ? userObjectModel.UserObject.Name : userObjectModel.EditedName;
            var nameTextBlock = new TextBlock
            {
                Text = string.IsNullOrWhiteSpace(name) ? "<No Name>" : name,
                Margin = new Thickness(3),
                FontWeight = FontWeights.Bold,
                Foreground = new SolidColorBrush(string.IsNullOrWhiteSpace(name) ? Colors.LightGray : Colors.White),
                TextWrapping = TextWrapping.Wrap,
            };
            panel.Children.Add(nameTextBlock);

            // The description follows the same edited-first rule, but its text block is left out
            // when the result is empty or whitespace.
            var description = userObjectModel.EditedDescription == null ? userObjectModel.UserObject.Description : userObjectModel.EditedDescription;
            if (!String.IsNullOrWhiteSpace(description))
            {
                var descTextBlock = new TextBlock
                {
                    Text = description,
                    TextWrapping = TextWrapping.Wrap,
                };
                panel.Children.Add(descTextBlock);
            }

            return panel;
        }
        
        /// <summary>
        /// Turns a geometry into map visuals, recursing through multi-geometries and collections.
        /// Each point, line string or polygon is drawn once per antimeridian copy that
        /// CorrectCoordinates says is in view, and its shift pair is appended to
        /// coordinateCorrectionParameters. Unknown types produce nothing.
        /// </summary>
        private static List<FrameworkElement> DrawGeometry(LocationRect mapBounding, Wkx.Geometry geometry, double maxSymbolHeight, Brush fill, Brush stroke, double strokeThickness, List<Tuple<double?, double?>> coordinateCorrectionParameters)
        {
        var result = new List<FrameworkElement>();
        switch (geometry.GeometryType)
        {
            case Wkx.GeometryType.Point:
                {
                    var point = geometry as Wkx.Point;
                    if (point == null) { return result; }
                    // The pin image comes from the application's packaged assets; each drawn copy
                    // gets its own Image and BitmapImage.
                    var imagePath = string.Format("pack://application:,,,/Assets/Images/{0}", "pin.png");
                    // Missing coordinates become 0 through GetValueOrDefault.
                    var location = new Location(point.Y.GetValueOrDefault(), point.X.GetValueOrDefault());
                    double? shiftToRight;
                    double? shiftToLeft;
                    // A point's bounding rectangle is the point itself, so its centre is the
                    // point's own longitude.
                    var correctedLocations = CorrectCoordinates(mapBounding, new List<Location> { location }, new LocationRect(location, location), out shiftToRight, out shiftToLeft);
                    if (coordinateCorrectionParameters != null)
                    {
                        coordinateCorrectionParameters.Add(Tuple.Create(shiftToRight, shiftToLeft));
                    }
                    // Up to two pins are made: one at the right-shifted copy and one at the
                    // left-shifted copy, each placed on the map by MapPanel.SetLocation.
                    foreach (var locations in correctedLocations)
                    {
                        var correctedLocation = locations.FirstOrDefault();
                        if (correctedLocation == null) { continue; }
                        var image = new Image
                            {
                                Source = new BitmapImage(new Uri(imagePath)),
                                VerticalAlignment = VerticalAlignment.Bottom,
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                MaxHeight = maxSymbolHeight
                            };
                        Panel.SetZIndex(image, PointObjectPriority);
                        MapPanel.SetLocation(image, correctedLocation);
                        result.Add(image);
                    }
                    return result;
                }
            case Wkx.GeometryType.LineString:
                {
                    var lineString = geometry as Wkx.LineString;
                    if (lineString == null) { return result; }
                    // The points pass through GeoTools.FlattenLegLocations before correction, and
                    // the resulting list's bounding rectangle decides the shifts.
                    var locations = GeoTools.FlattenLegLocations(lineString.Points.Select(p => new Location(p.Y.GetValueOrDefault(), p.X.GetValueOrDefault())).ToList());
                    double? shiftToRight;
                    double? shiftToLeft;
                    var correctedLocations = CorrectCoordinates(mapBounding, locations, MapGeoTools.CalculateBounding(locations), out shiftToRight, out shiftToLeft);
                    if (coordinateCorrectionParameters != null)
                    {
                        coordinateCorrectionParameters.Add(Tuple.Create(shiftToRight, shiftToLeft));
                    }
                    foreach (var correctedLocation in correctedLocations)
                    {
                        var polylineVisual = new MapPolyline
                            {
                                StrokeThickness = strokeThickness,
                                Stroke = stroke,
                                Locations = correctedLocation,
                            };
                        Panel.SetZIndex(polylineVisual, LinearObjectPriority);
                        result.Add(polylineVisual);
                    }
                    return result;
                }
            case Wkx.GeometryType.MultiLineString:
                {
                    var multiLineString = geometry as Wkx.MultiLineString;
                    if (multiLineString == null) { return result; }
                    foreach (var lineString in multiLineString.Geometries)
                    {
                        // The same correction list is passed down, so a multi line string adds one
                        // shift pair per member line in order.
                        result.AddRange(DrawGeometry(mapBounding, lineString, maxSymbolHeight, fill, stroke, strokeThickness, coordinateCorrectionParameters));
                    }
                    return result;
                }
            case Wkx.GeometryType.Polygon:
                {
                    var polygon = geometry as Wkx.Polygon;
                    if (polygon == null) { return result; }
                    var hullLocations = GeoTools.FlattenLegLocations(polygon.ExteriorRing.Points.Select(p => new Location(p.Y.GetValueOrDefault(), p.X.GetValueOrDefault())).ToList());
                    double? shiftToRight;
                    double? shiftToLeft;
                    var correctedLocations = CorrectCoordinates(mapBounding, hullLocations, MapGeoTools.CalculateBounding(hullLocations), out shiftToRight, out shiftToLeft);
                    if (coordinateCorrectionParameters != null)
                    {
                        coordinateCorrectionParameters.Add(Tuple.Create(shiftToRight, shiftToLeft));
                    }
                    // CorrectCoordinates returns the right-shifted copy first and the left-shifted
                    // one last, so First and Last pick the matching rings. When only one shift
                    // exists, both calls yield the same single entry, but only one branch runs.
                    if (shiftToRight.HasValue)
                    {
                        var rightPolygon = new MapPolygon
                            {
                                StrokeThickness = strokeThickness,
                                Stroke = stroke,
                                Fill = fill,
                                ExteriorRing = correctedLocations.First()
                            };
                        if (polygon.InteriorRings != null && polygon.InteriorRings.Count > 0)
                        {
                            // Holes are not in the bounding computation; they are moved by the
                            // same shift as the outer ring so they stay inside it.
                            rightPolygon.InteriorRings = polygon.InteriorRings.Select(ring => ring.Points.Select(p => new Location(p.Y.GetValueOrDefault(), p.X.GetValueOrDefault() + shiftToRight.Value)));
                        }
                        Panel.SetZIndex(rightPolygon, AreaObjectPriority);
                        result.Add(rightPolygon);
                    }
                    if (shiftToLeft.HasValue)
                    {
                        var leftPolygon = new MapPolygon
                            {
                                StrokeThickness = strokeThickness,
                                Stroke = stroke,
                                Fill = fill,
                                ExteriorRing = correctedLocations.Last()
                            };
                        if (polygon.InteriorRings != null && polygon.InteriorRings.Count > 0)
                        {
                            leftPolygon.InteriorRings = polygon.InteriorRings.Select(ring => ring.Points.Select(p => new Location(p.Y.GetValueOrDefault(), p.X.GetValueOrDefault() + shiftToLeft.Value)));
                        }
                        Panel.SetZIndex(leftPolygon, AreaObjectPriority);
                        result.Add(leftPolygon);
                    }
                    return result;
                }
            case Wkx.GeometryType.MultiPolygon:
                {
                    var multiPolygon = geometry as Wkx.MultiPolygon;
                    if (multiPolygon == null) { return result; }
                    foreach (var polygon in multiPolygon.Geometries)
                    {
                        // Each member polygon adds its own shift pair, and each can land on a
                        // different world copy.
                        result.AddRange(DrawGeometry(mapBounding, polygon, maxSymbolHeight, fill, stroke, strokeThickness, coordinateCorrectionParameters));
                    }
                    return result;
                }
            case Wkx.GeometryType.GeometryCollection:
                {
                    var geometryCollection = geometry as Wkx.GeometryCollection;
                    if (geometryCollection == null) { return result; }
                    foreach (var childGeometry in geometryCollection.Geometries)
                    {
                        result.AddRange(DrawGeometry(mapBounding, childGeometry, maxSymbolHeight, fill, stroke, strokeThickness, coordinateCorrectionParameters));
                    }
                    return result;
                }
            // Unsupported geometry types produce no visuals and add no shift pair.
            default:
                return result;
        }
        }

        /// <summary>
        /// Recomputes the (right, left) shift pairs for a geometry against the current map bounds
        /// without building visuals, so Redraw can tell whether an object's drawn copies are still
        /// the right ones.
        /// </summary>
        private Tuple<double?, double?>[] GetCorrectCoordinatesParameters(LocationRect mapBounding, Wkx.Geometry geometry)
        {
            switch (geometry.GeometryType)
            {
                // A single point yields exactly one pair, matching the one pair DrawGeometry
                // records for it.
                case Wkx.GeometryType.Point:
                {
                    var point = geometry as Wkx.Point;
                    if (point == null) { return new Tuple<double?, double?>[0]; }
                    var location = new Location(point.Y.GetValueOrDefault(), point.X.GetValueOrDefault());
                    
                    double? shiftToRight;
                    double? shiftToLeft;
                    GetCorrectCoordinatesParameters(
                        mapBounding, // The bounding rectangle of the current map. 
                        new List<Location> { location }, // Original locations. 
                        new LocationRect(location, location), //Bounding rectangle for the point. 
                        out shiftToRight, // Shift to the right side. 
                        out shiftToLeft // Shift to the left side.
                    );

                    return new[] { Tuple.Create(shiftToRight, shiftToLeft) };
                }

                case Wkx.GeometryType.MultiLineString:
                {
                    var multiLineString = geometry as Wkx.MultiLineString;
                    if (multiLineString == null) 
                    { 
                        return new Tuple<double?, double?>[0]; 
                    }

                    var result = new List<Tuple<double?, double?>>();
                    foreach (var lineString in multiLineString.Geometries)
                    {
                        result.AddRange(GetCorrectCoordinatesParameters(mapBounding, lineString));
                    }
                    return result.ToArray();
                }

                case Wkx.GeometryType.LineString:
                {
                    var lineString = geometry as Wkx.LineString;
                    if (lineString == null)
                    {
                        return new Tuple<double?, double?>[0]; 
                    }

                    var locations = lineString.Points.Select(p => new Location(p.Y.GetValueOrDefault(), p.X.GetValueOrDefault())).ToList();
                    var locationsBounding = MapGeoTools.CalculateBounding(locations);
                    double? shiftToRight;
                    double? shiftToLeft;
                    GetCorrectCoordinatesParameters(mapBounding, locations, locationsBounding, out shiftToRight, out shiftToLeft);
                    return new[] { Tuple.Create(shiftToRight, shiftToLeft) };
                }

                case Wkx.GeometryType.MultiPolygon:
                {
                    var multiPolygon = geometry as Wkx.MultiPolygon;
                    if (multiPolygon == null)
                    {
                        return new Tuple<double?, double?>[0]; 
                    }

                    var result = new List<Tuple<double?, double?>>();
                    foreach (var polygon in multiPolygon.Geometries)
                    {
                        result.AddRange(GetCorrectCoordinatesParameters(mapBounding, polygon.ExteriorRing));
                    }
                    return result.ToArray();
                }
                    
                // Geometry types not listed here yield an empty array.
                default:
                    return new Tuple<double?, double?>[0];
                }
        }

        /// <summary>
        /// коррекция координат  
        /// </summary>
        /// <param name="mapBounding">Ограничительная рамка карты</param>
        /// <param name="coordinates">Последовательность координат, для корректировки</param>
        /// <param name="coordinatesBounding">Ограничительная рамка координат</param>
        /// <param name="shiftToRightSide">Выходной параметр сохраняющий отступ для правой границы.</param>
        /// <param name="shiftToLeftSide">Выходной параметр сохраняющий отступ для левой границы</param>
        /// <returns>Сдвинутые последовательности координат.</returns>
        private static List<IEnumerable<Location>> CorrectCoordinates(LocationRect mapBounding, IEnumerable<Location> coordinates, LocationRect coordinatesBounding, out double? shiftToRightSide, out double? shiftToLeftSide)
        {
            // Chooses the multiple of 360 that moves the shape's centre onto the map's side of the
            // antimeridian, plus the copy one world to the left. Example: map centre 190, shape
            // centre -170 gives offset 360, right shift 360 and left shift 0. Map centre 0, shape
            // centre 10 gives offset -10, ceiling 0, so the right copy is the original and the
            // left one is at -360.
            var offsetFromCenterOfBoundings = mapBounding.Center.Longitude - coordinatesBounding.Center.Longitude;
            var shiftToRightSideInternal = (double)360 * (int)Math.Ceiling(offsetFromCenterOfBoundings / 360);
            var shiftToLeftSideInternal = shiftToRightSideInternal - 360;

            var rightSideBounding = new LocationRect(coordinatesBounding.North, coordinatesBounding.West + shiftToRightSideInternal, coordinatesBounding.South, coordinatesBounding.East + shiftToRightSideInternal);
            var leftSideBounding = new LocationRect(coordinatesBounding.North, coordinatesBounding.West + shiftToLeftSideInternal, coordinatesBounding.South, coordinatesBounding.East + shiftToLeftSideInternal);
            var result = new List<IEnumerable<Location>>();
            // Each copy is kept only when its shifted bounding rectangle overlaps the map's
            // west-east range, so zero, one or two copies result, right before left.
            if (rightSideBounding.West < mapBounding.East)
            {
                // The copies are deferred LINQ Select queries over the input, read each time the
                // visual enumerates them.
                result.Add(coordinates.Select(coord => new Location(coord.Latitude, coord.Longitude + shiftToRightSideInternal)));
                shiftToRightSide = shiftToRightSideInternal;
            }
            else
            {
                shiftToRightSide = null;
            }

            if (mapBounding.West < leftSideBounding.East)
            {
                result.Add(coordinates.Select(coord => new Location(coord.Latitude, coord.Longitude + shiftToLeftSideInternal)));
                shiftToLeftSide = shiftToLeftSideInternal;
            }
            else
            {
                shiftToLeftSide = null;
            }

            return result;
        }

        /// <summary>
        /// Same shift calculation as CorrectCoordinates, returning only the shift pair; the two
        /// must stay identical or Redraw's comparison stops matching what DrawGeometry stored.
        /// </summary>
        private void GetCorrectCoordinatesParameters(LocationRect mapBounding, IEnumerable<Location> coordinates, LocationRect coordinatesBounding, out double? shiftToRightSide, out double? shiftToLeftSide)
        {
            var offsetFromCenterOfBoundings = mapBounding.Center.Longitude - coordinatesBounding.Center.Longitude;
            var shiftToRightSideInternal = (double)360 * (int)Math.Ceiling(offsetFromCenterOfBoundings / 360);
            var shiftToLeftSideInternal = shiftToRightSideInternal - 360;

            var rightSideBounding = new LocationRect(coordinatesBounding.North, coordinatesBounding.West + shiftToRightSideInternal, coordinatesBounding.South, coordinatesBounding.East + shiftToRightSideInternal);
            var leftSideBounding = new LocationRect(coordinatesBounding.North, coordinatesBounding.West + shiftToLeftSideInternal, coordinatesBounding.South, coordinatesBounding.East + shiftToLeftSideInternal);
            
            shiftToRightSide = rightSideBounding.West < mapBounding.East ? shiftToRightSideInternal : (double?)null;
            shiftToLeftSide = mapBounding.West < leftSideBounding.East ? shiftToLeftSideInternal : (double?)null;
        }

        /// <summary>
        /// Обработчик изменения свойства UserObjects
        /// </summary>
        private static void OnUserObjectsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var layer = (UserObjectLayer) d;
            // The merge runs first so the cache matches the new tree, subscriptions follow so
            // later list changes are heard, and Redraw then draws the merged entries.
            layer.MergeUserObjectsWithLocalCache();
            layer.SubscribeToListChangedEvents();
            layer.Redraw();
        }

        /// <summary>
        /// Makes a fill colour stronger for highlight. A translucent colour loses half its
        /// transparency; an opaque one is darkened to three quarters. Color is a struct, so the
        /// caller's value is not changed.
        /// </summary>
        private static Color MakeHighlightedFillColor(Color originalColor)
        {
            if (originalColor.A < 255)
            {
                // Integer division truncates: alpha 100 becomes 255 - 155 / 2 = 255 - 77 = 178.
                originalColor.A = (byte) (255 - ((255 - originalColor.A) / 2));
                return originalColor;
            }
            else
            {
                // Each channel is scaled and truncated: 200 becomes 150 and 255 becomes 191.
                originalColor.R = (byte) (originalColor.R * 0.75);
                originalColor.G = (byte) (originalColor.G * 0.75);
                originalColor.B = (byte) (originalColor.B * 0.75);
                return originalColor;
            }
        }

        /// <summary>
        /// Прямая пропорциональность между установленным лимитом до которого нужно увеличить размер объекта
        /// и уровнем масштаба, с учётом минимального и максимального размера объекта
        /// </summary>
        private static double GetMaxSymbolHeight(double zoomLevel, double maxHeight, double minHeight)
        {
            // Below zoom 3 the minimum height is used, above zoom 11 the maximum, and in between
            // the height rises linearly.
            var minZoomLevel = 3;
            var maxZoomLevel = 11;
            if (zoomLevel <= minZoomLevel)
                {
                    return minHeight;
                }
            if (zoomLevel >= maxZoomLevel)
                {
                    return maxHeight;
                }
            // coef - коэффицент наклона графика 
            var coef = (maxHeight - minHeight) / (maxZoomLevel - minZoomLevel);
            // offest - смещение прямой
            var offest = minHeight - minZoomLevel * coef;

            // Example with max 32, min 14: coef = 18 / 8 = 2.25, offset = 14 - 3 * 2.25 = 7.25, so
            // zoom 7 gives 2.25 * 7 + 7.25 = 23.
            return coef * zoomLevel + offest;
        }

        /// <summary>
        /// Cache record for one user object: the view model it was built from, the visuals now on
        /// the layer, and the state those visuals were drawn with, which Redraw compares against to
        /// decide whether to rebuild.
        /// </summary>
        private class UserObjectInfo
        {
            public UserObjectInfo(UserObjectViewModel userObject)
            {
                UserObject = userObject;
            }

            public UserObjectViewModel UserObject
            {
                get;
                private set;
            }

            public List<FrameworkElement> VisualElements
            {
                get;
                set;
            }

            /// <summary>
            /// Shift pairs recorded at the last draw, one per drawn point, line string or polygon;
            /// null until the first draw, which forces that draw.
            /// </summary>
            public Tuple<double?, double?>[] CoordinatesCorrectionState
            {
                get;
                set;
            }

            /// <summary>
            /// Whether visuals exist for the object; false after it was hidden, so showing it again
            /// fails the skip check.
            /// </summary>
            public bool IsRendered
            {
                get;
                set;
            }

            public bool IsRenderedHighlighted
            {
                get;
                set;
            }

            public bool IsRenderedSelected
            {
                get;
                set;
            }

            public Wkx.Geometry RenderedGeography
            {
                get;
                set;
            }

            /// <summary>
            /// Holds the pin height a point was last drawn at, as a double; it stays null for other
            /// geometry types.
            /// </summary>
            public object Tag
            {
                get;
                set;
            }

            /// <summary>
            /// Style values copied when the entry is created; a changed style only takes effect
            /// when the tree replaces the view model and a new entry is made.
            /// </summary>
            public Color? Fill
            {
                get;
                set;
            }

            public Color? Stroke
            {
                get;
                set;
            }

            public double StrokeThickness
            {
                get;
                set;
            }
        }
    }
}
