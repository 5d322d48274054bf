using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models.UserObjects;
using AuxiliaryGeoTools = ZalroVan.Auxiliary.GeoTools;
using Point = System.Windows.Point;
using Color = System.Windows.Media.Color;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// Draws UserObject, that user currently edits
    /// </summary>
    internal class EditedUserObjectMapLayer : EditingMapLayer
    {
        #region Constants

        private const int PointPriority = 2;
        private const int LinePriority = 3;
        private const int PolygonPriority = 0;
        private const int PinSymbolHeight = 32;
        private const int SelectedPinSymbolHeight = 24;

        #endregion

        #region Fields

        /// <summary>
        /// Path to waypoint icon
        /// </summary>
        private readonly string _pinIconPath = string.Format("pack://application:,,,/Assets/Images/{0}", "pin.png");

        #region Line and polygons

        /// <summary>
        /// Snapshot info about each leg of polygon of line
        /// </summary>
        private readonly List<LegSnapshot> _legsSnaphot = new List<LegSnapshot>();

        #endregion

        #region Points

        /// <summary>
        /// Snapshot info for each point of polygon or line
        /// or for pin.
        /// </summary>
        private readonly List<WaypointSnapshot> _waypointsSnapshot = new List<WaypointSnapshot>();

        #endregion

        /// <summary>
        /// Current user object geography
        /// </summary>
        private UserObjectGeography _userObjectGeography;

        #region Redraw

        /// <summary>
        /// Info about map rect and zoom level on last redraw
        /// </summary>
        private DrawParameters _previousDrawParameters;

        #endregion

        #region Current mode

        /// <summary>
        /// Index of currently selected waypoint
        /// or -1, if user don't drag any point
        /// </summary>
        private int _selectedWpIdx;

        /// <summary>
        /// Index of nearby point, under mouse cursor
        /// or -1, if there is no nearby points
        /// </summary>
        private int _nearbyWpIdx;

        /// <summary>
        /// Index of point of object geography,
        /// that leg (pend) under mouse cursor
        /// can be added after
        /// or -1, if such point is not exist
        /// </summary>
        private int _prevWpIdx;

        /// <summary>
        /// Position, where user press left mouse button
        /// </summary>
        private Point _mouseDownPoint;

        /// <summary>
        /// Current mode of editing
        /// </summary>
        private Mode _currentMode;

        #endregion

        #region Nearby waypoint info

        /// <summary>
        /// Geographical position of new waypoint, 
        /// that will be added at the previous index
        /// in user object geography list
        /// </summary>
        private Location _newPointLocation;

        /// <summary>
        /// Last path from last waypoint in polygon or line
        /// to rubberband waypoint
        /// </summary>
        private Location _rubberbandWp;

        #endregion

        #region Area snapshot

        /// <summary>
        /// Snapshot info about area of polygon
        /// </summary>
        private AreaSnapshot _areaSnapshot;

        #endregion

        #region Pin snapshot

        /// <summary>
        /// Info about pin
        /// </summary>
        private WaypointSnapshot _pinElementInfo;

        #endregion

        #region New waypoint

        /// <summary>
        /// UiElement of new waypoint, that can be added on the leg under cursor
        /// </summary>
        private UIElement _newWaypointUiElement;

        #endregion

        #region Temporary waypoints

        /// <summary>
        /// Uielements, that connect last point in points collection
        /// and pointer. Needed to create an optical effect of following
        /// cursor
        /// </summary>
        private readonly List<UIElement> _rubbedbandUiElements = new List<UIElement>();

        #endregion

        #endregion

        #region Commands

        /// <summary>
        /// Remove point command
        /// Can be executed, if point, user hover contains in polygon or line
        /// </summary>
        private ICommand _removePointCommand;

        #endregion

        #region Context menu actions

        /// <summary>
        /// List of context menu actions
        /// </summary>
        private ObservableCollection<ContextAction> _actions;

        /// <summary>
        /// Style for menu items
        /// </summary>
        private Style _menuStyle;

        /// <summary>
        /// Showing another popup/contextmenu
        /// </summary>
        private bool _isShowingPopup;

        #endregion

        #region Target UserObject

        /// <summary>
        /// Source view model of UserObject
        /// </summary>
        public UserObjectViewModel EditedUserObjectViewModel
        {
            get { return (UserObjectViewModel)GetValue(EditedUserObjectViewModelProperty); }
            set { SetValue(EditedUserObjectViewModelProperty, value); }
        }

        /// <summary>
        /// Source view model of UserObject
        /// </summary>
        public static readonly DependencyProperty EditedUserObjectViewModelProperty =
            DependencyProperty.Register(
                "EditedUserObjectViewModel",
                typeof(UserObjectViewModel),
                typeof(EditedUserObjectMapLayer),
                new PropertyMetadata(null, OnSourceUserObjectViewModelChanged));

        #endregion

        #region Save user object cashing

        /// <summary>
        /// Should map layer need to disable all clicks?
        /// </summary>
        public bool IsSavingUserObject
        {
            get { return (bool)GetValue(IsSavingUserObjectProperty); }
            set { SetValue(IsSavingUserObjectProperty, value); }
        }

        /// <summary>
        /// Should map layer need to disable all clicks?
        /// </summary>
        public static readonly DependencyProperty IsSavingUserObjectProperty =
            DependencyProperty.Register(
                "IsSavingUserObject",
                typeof(bool),
                typeof(EditedUserObjectMapLayer),
                new PropertyMetadata(false, OnIsSavingUserObjectPropertyChanged));

        #endregion

        #region Overrides

        /// <summary>
        /// Called for init some fields
        /// </summary>
        protected override void Initialize()
        {
            _menuStyle = new Style();
            _menuStyle.TargetType = typeof(MenuItem);
            _menuStyle.Setters.Add(new Setter(MenuItem.HeaderProperty, new Binding("Name")));
            _menuStyle.Setters.Add(new Setter(MenuItem.CommandProperty, new Binding("Action")));
            _actions = new ObservableCollection<ContextAction>();

            _removePointCommand = new DelegateCommand(this.RemovePoint, this.CanExecuteRemovePointCommand);
        }

        /// <summary>
        /// Raised, when map parameters are changed.
        /// Drawing object needs to be redrawn.
        /// </summary>
        protected override void OnViewportChanged()
        {
            Redraw();
            base.OnViewportChanged();
        }

        /// <summary>
        /// Reinitialize drawing, when editing started or
        /// user's creating new object
        /// </summary>
        protected override void Reinitialize()
        {
            // Children are cleared together with every snapshot, so no snapshot ever refers to an
            // element that is no longer drawn.
            Children.Clear();

            // The actions depend on the geography type, so this must run after the geography is
            // assigned. Subscribe is called before Reinitialize for that reason.
            UpdateContextMenuInfo();

            // set current mode
            _currentMode = Mode.None;

            // set indices of closest points and points, that user drag
            _nearbyWpIdx = _selectedWpIdx = _prevWpIdx = -1;

            // set new path location
            _newPointLocation = new Location();

            // invalidate previous draw parameters
            _previousDrawParameters = null;

            // invalidate snapshots of legs and waypoints
            _legsSnaphot.Clear();
            _waypointsSnapshot.Clear();

            // invalidate rubberband uielements
            _rubbedbandUiElements.Clear();

            // invalidate area snapshot
            _areaSnapshot = null;

            // clear pin snapshot
            _pinElementInfo = null;
        }

        /// <summary>
        /// Redraw
        /// </summary>
        protected override void Redraw()
        {
            if (this.EditedUserObjectViewModel == null ||
                this.EditedUserObjectViewModel.IsEditingInitializing ||
                this._userObjectGeography == null)
            {
                // While there is nothing valid to edit, the children are removed but the snapshots
                // are kept. Reinitialize is what resets the snapshots.
                this.Children.Clear();

                return;
            }

            var currentDrawParameters = new DrawParameters()
            {
                MapCenter = this.ParentMap.Center,
                ZoomLevel = this.ParentMap.ZoomLevel
            };
            // A zoom change of up to 0.01 is ignored so that small zoom changes do not force a
            // full rebuild. Any change of centre forces one.
            bool isMapParametersChanged = this._previousDrawParameters == null ||
                                          0.01 < Math.Abs(_previousDrawParameters.ZoomLevel - currentDrawParameters.ZoomLevel) ||
                                          !_previousDrawParameters.MapCenter.Equals(currentDrawParameters.MapCenter);

            // change behavior in dependence of user object type
            switch (this._userObjectGeography.ObjectGeographyType)
            {
                case UserObjectGeography.GeographyType.Point:
                    RedrawPin(isMapParametersChanged);
                    break;

                case UserObjectGeography.GeographyType.Line:
                    RedrawLine(isMapParametersChanged, false);
                    break;

                case UserObjectGeography.GeographyType.Polygon:
                    RedrawLine(isMapParametersChanged, true);
                    break;
            }
            // This is stored only after drawing, so every redraw compares against the parameters
            // used for the last full draw.
            this._previousDrawParameters = currentDrawParameters;
        }

        /// <summary>
        /// Occures, when mouse do mouse move
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        protected override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (this.EditedUserObjectViewModel == null ||
                this.EditedUserObjectViewModel.IsEditingInitializing ||
                this._userObjectGeography == null ||
                this._userObjectGeography.GeographyLocations == null ||
               _isShowingPopup ||
                this.IsSavingUserObject
                )
            {
                return;
            }

            Point mousePosition = e.GetPosition(this);

            // While a point is selected, moves only relocate it, and the replacement is done only
            // if the geography accepts it. Longitude is normalised to the range -180..180 first,
            // so that wrapped map copies store the same value.
            if (_selectedWpIdx != -1 && 0 < this._userObjectGeography.GeographyLocations.Count)
            {
                Location convertedLocation = this.ParentMap.ViewportPointToLocation(mousePosition);
                var positionInCorrectRange = new LocationEx(
                    convertedLocation.Latitude,
                    GeoTools.MapLongitudeTo180_180(convertedLocation.Longitude));

                if (this._userObjectGeography.IsAbleToReplaceLocation(this._selectedWpIdx, positionInCorrectRange))
                {
                    this._userObjectGeography.GeographyLocations[this._selectedWpIdx] = positionInCorrectRange;
                }
            }
            else
            {
                // Nearby-point search runs before leg projection, so hovering a vertex takes
                // priority over inserting on an adjacent leg.
                this._nearbyWpIdx = GetNearbyPoint(mousePosition);

                if (this._nearbyWpIdx == -1)
                {
                    // The rubberband target is updated only when the cursor is near neither a
                    // point nor a leg. Otherwise the last rubberband end is kept, but
                    // DrawRubberband hides it because an index is set.
                    if (!GetProjectedLocation(mousePosition))
                    {
                        Location convertedLocation = this.ParentMap.ViewportPointToLocation(mousePosition);
                        var positionInCorrectRange = new LocationEx(
                            convertedLocation.Latitude,
                            GeoTools.MapLongitudeTo180_180(convertedLocation.Longitude));

                        if (this._userObjectGeography.IsAbleToAddLocation(positionInCorrectRange))
                        {
                            this._rubberbandWp = positionInCorrectRange;
                        }
                        else
                        {
                            // When the geography would refuse a new point here, the rubberband is
                            // hidden, so it never suggests an add that a click would reject.
                            this._rubberbandWp = null;

                            ClearRubbedbandUiElements();
                        }
                    }
                }
            }

            Redraw();
        }

        /// <summary>
        /// Occures, when cursor leave shape area
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        protected override void OnMouseLeave(object sender, MouseEventArgs e)
        {
            ClearRubbedbandUiElements();
        }

        /// <summary>
        /// Occures, when left mouse button is pressed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        protected override void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.EditedUserObjectViewModel == null ||
                this.EditedUserObjectViewModel.IsEditingInitializing ||
                this._userObjectGeography == null ||
                _isShowingPopup ||
                this.IsSavingUserObject)
            {
                return;
            }

            this._mouseDownPoint = e.GetPosition(this);

            // A press on an existing point only arms dragging. The drag itself starts on button
            // up, through the MovingWaypoint branch.
            if (this._selectedWpIdx == -1 && this._nearbyWpIdx != -1)
            {
                _currentMode = Mode.MovingWaypoint;

                return;
            }

            if (this._selectedWpIdx == -1 && this._prevWpIdx != -1)
            {
                this._currentMode = Mode.MovingWaypoint;

                // The point is inserted right after the leg's start, so the new point splits that
                // leg. The nearby index is then redirected to it, so that mouse-up starts dragging
                // it.
                this._userObjectGeography.GeographyLocations.Insert(
                    this._prevWpIdx + 1,
                    new LocationEx(this._newPointLocation));

                this._nearbyWpIdx = this._prevWpIdx + 1;
                this._prevWpIdx = -1;

                return;
            }
        }

        /// <summary>
        /// Occures, when left mouse button goes up
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        protected override void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.EditedUserObjectViewModel == null ||
                this._userObjectGeography == null ||
                this.IsSavingUserObject)
            {
                return;
            }

            Point mouseUpPoint = e.GetPosition(this);

            // catch left mouse button up
            switch (this._currentMode)
            {
                // catch click on map
                case Mode.None:

                    // A press and release within 2 px counts as a click that appends a point. A
                    // larger movement is treated as a map pan and adds nothing.
                    if (Math.Abs(this._mouseDownPoint.X - mouseUpPoint.X) < 2 &&
                        Math.Abs(this._mouseDownPoint.Y - mouseUpPoint.Y) < 2)
                    {
                        Location converted = this.ParentMap.ViewportPointToLocation(this._mouseDownPoint);
                        var positionInCorrectRange = converted != null
                            ? new LocationEx(converted.Latitude, GeoTools.MapLongitudeTo180_180(converted.Longitude))
                            : null;

                        if (positionInCorrectRange != null &&
                            this._userObjectGeography.IsAbleToAddLocation(positionInCorrectRange))
                        {
                            this._userObjectGeography.GeographyLocations.Add(positionInCorrectRange);
                            Redraw();
                        }
                    }

                    break;

                // catch waypoint dragging start or end
                case Mode.MovingWaypoint:

                    // start dragging, if it was not started
                    if (this._selectedWpIdx == -1)
                    {
                        this._selectedWpIdx = this._nearbyWpIdx;
                    }
                    else
                    {
                        this._selectedWpIdx = -1;
                        this._currentMode = Mode.None;
                    }

                    Redraw();

                    break;
            }
        }

        /// <summary>
        /// Occures, when user presses right mouse button
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        protected override void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.EditedUserObjectViewModel == null ||
                this.EditedUserObjectViewModel.IsEditingInitializing ||
                this._userObjectGeography == null ||
                _isShowingPopup ||
                this._nearbyWpIdx == -1 ||
                this._actions == null ||
                this._actions.Count <= 0 ||
                this.IsSavingUserObject)
            {
                return;
            }

            // This flag blocks mouse handling until the menu closes, so hovering over the menu
            // cannot change the nearby index that removal relies on.
            this._isShowingPopup = true;

            var contextMenu = new ContextMenu
            {
                Style = TryFindResource(typeof(ContextMenu)) as Style
            };
            contextMenu.Closed += (s, args) =>
                                  {
                                      _isShowingPopup = false;
                                  };
            contextMenu.ItemContainerStyle = _menuStyle;
            contextMenu.ItemsSource = this._actions;
            contextMenu.IsOpen = true;
        }

        #endregion

        #region Redraw

        /// <summary>
        /// Redraw pin
        /// </summary>
        /// <param name="isMapParametersChanged">Should map layer be redrawn?</param>
        private void RedrawPin(bool isMapParametersChanged)
        {
            LocationRect mapBounding = this.ParentMap.BoundingRect;

            // get pushed in map bouding pin geography
            Location pinGeography =
                this._userObjectGeography != null
                && this._userObjectGeography.GeographyLocations != null
                && this._userObjectGeography.GeographyLocations.Count == 1
                    ? AuxiliaryGeoTools.TryToPutLocationToRect(mapBounding, this._userObjectGeography.GeographyLocations[0])
                    : null;

            // something occurs wrong. skip node
            if (pinGeography == null || !mapBounding.IsContain(pinGeography))
            {
                return;
            }

            // skip node, if it was invalidated
            if (this._pinElementInfo != null &&
                this._pinElementInfo.Position != null &&
                this._pinElementInfo.UiElement != null &&
                GeoTools.IsLocationEquals(pinGeography, this._pinElementInfo.Position) &&
                !isMapParametersChanged &&
                this._pinElementInfo.IsNearby == (this._nearbyWpIdx == 0))
            {
                return;
            }

            // remove waypoint from map, if it was drawn and working bit set
            if (this._pinElementInfo != null &&
                this._pinElementInfo.UiElement != null &&
                this.Children.Contains(this._pinElementInfo.UiElement))
            {
                this.Children.Remove(this._pinElementInfo.UiElement);
            }

            // get pin icon
            var pin = new BitmapImage(new Uri(_pinIconPath));

            // create node
            UIElement node = new System.Windows.Controls.Image
            {
                Source = pin,
                VerticalAlignment = VerticalAlignment.Bottom,
                HorizontalAlignment = HorizontalAlignment.Center,
                MaxHeight = this._nearbyWpIdx == 0 ? SelectedPinSymbolHeight : PinSymbolHeight,
                IsHitTestVisible = false
            };
            System.Windows.Controls.Panel.SetZIndex(node, PointPriority);
            MapPanel.SetLocation(node, pinGeography);

            // remember node
            this._pinElementInfo = new WaypointSnapshot
            {
                IsNearby = this._nearbyWpIdx == 0,
                Position = pinGeography,
                UiElement = node
            };

            // draw node
            Children.Add(node);
        }

        /// <summary>
        /// Redraw line
        /// </summary>
        /// <param name="isMapParametersChanged">Should map layer be redrawn?</param>
        /// <param name="fillLine">Should area be filled?</param>
        private void RedrawLine(bool isMapParametersChanged, bool fillLine = false)
        {
            // clear rubberband uielements
            ClearRubbedbandUiElements();

            if (_newWaypointUiElement != null)
            {
                Children.Remove(_newWaypointUiElement);
                _newWaypointUiElement = null;
            }

            Color color = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.EditedUserObjectGeometry);
            SolidColorBrush brush = new SolidColorBrush(color);

            LocationRect mapBounding = ParentMap.BoundingRect;

            // Legs are drawn before points, and GetProjectedLocation reads the leg snapshots, so
            // those snapshots have to be current after each redraw.
            DrawLegs(mapBounding, brush, isMapParametersChanged);

            DrawPoints(mapBounding, brush, isMapParametersChanged);

            DrawRubberband(mapBounding, brush);

            if (fillLine)
            {
                // The fill is built last but uses z-index 0, so it stays under the legs and the
                // points.
                FillArea(mapBounding, brush, isMapParametersChanged);
            }
        }

        /// <summary>
        /// Draw each leg of polygon
        /// </summary>
        /// <param name="mapBounding">Bounding of map in locations</param>
        /// <param name="brush">Color brush</param>
        /// <param name="isMapParametersChanged">Should map layer be redrawn?</param>
        private void DrawLegs(LocationRect mapBounding, SolidColorBrush brush, bool isMapParametersChanged)
        {
            LocationRect normalizedMapBounding = this.ParentMap.NormalizedBoundingRect;

            // draw nodes
            for (int polyLineIdx = 0; polyLineIdx < this._userObjectGeography.GeographyLocations.Count - 1; polyLineIdx++)
            {
                // get closest legs
                Location startLocation = this._userObjectGeography.GeographyLocations[polyLineIdx];
                Location endLocation = this._userObjectGeography.GeographyLocations[polyLineIdx + 1];
                // The leg is expanded into the path that is actually drawn, and its bounding
                // rectangle is taken from the first and last drawn positions.
                var correctedRelayedLocationsList = AuxiliaryGeoTools.FlattenLegLocations(
                    new List<Location> { startLocation, endLocation });
                var legBoundingList = new LocationRect(new List<Location>
                {
                    correctedRelayedLocationsList[0],
                    correctedRelayedLocationsList[correctedRelayedLocationsList.Count - 1]
                });

                // correct coordinates for drawing
                double? shiftToRightSide, shiftToLeftSide;
                List<IEnumerable<Location>> coordinatesForDrawing = CorrectCoordinates(
                    mapBounding,
                    correctedRelayedLocationsList,
                    legBoundingList,
                    out shiftToRightSide,
                    out shiftToLeftSide);
                var correctCoordinatesParameters = new Tuple<double?, double?>(shiftToRightSide, shiftToLeftSide);

                // A leg whose ends, wrap shifts and map parameters are unchanged keeps its
                // elements. Anything else is rebuilt.
                if (polyLineIdx < this._legsSnaphot.Count)
                {
                    // skip node, if it was invalidated
                    if (GeoTools.IsLocationEquals(startLocation, this._legsSnaphot[polyLineIdx].PositionStart) &&
                        GeoTools.IsLocationEquals(endLocation, this._legsSnaphot[polyLineIdx].PositionEnd) &&
                        0 < this._legsSnaphot[polyLineIdx].UiElements.Count &&
                        !isMapParametersChanged &&
                        !this._legsSnaphot[polyLineIdx].AreParametersChanged(correctCoordinatesParameters))
                    {
                        continue;
                    }

                    // remove node, if it was invalidated
                    foreach (UIElement uiElement in this._legsSnaphot[polyLineIdx].UiElements)
                    {
                        Children.Remove(uiElement);
                    }

                    this._legsSnaphot[polyLineIdx].UiElements.Clear();
                }

                // create missing snapshot elements
                for (int snapIdx = 0; snapIdx < polyLineIdx - this._legsSnaphot.Count + 1; snapIdx++)
                {
                    this._legsSnaphot.Add(new LegSnapshot());
                }

                // remember leg parameters
                this._legsSnaphot[polyLineIdx].PositionStart = startLocation;
                this._legsSnaphot[polyLineIdx].PositionEnd = endLocation;
                this._legsSnaphot[polyLineIdx].CorrectCoordinatesParameters = correctCoordinatesParameters;

                // draw node, if it is visible
                var viewListToBoundingRect = new LocationRect(new List<Location>
                    {
                        startLocation,
                        endLocation
                    });
                // The visibility test uses the raw end points against the normalized bounds, while
                // the wrapped copies from CorrectCoordinates are what get drawn.
                if (normalizedMapBounding.IsIntersect(viewListToBoundingRect))
                {
                    foreach (IEnumerable<Location> coordinatesForPartInDrawing in coordinatesForDrawing)
                    {
                        var mapPolyline = new MapPolyline
                        {
                            StrokeThickness = 2,
                            Stroke = brush,
                            Locations = CoordinatesToLocationCollection(coordinatesForPartInDrawing)
                        };
                        // Legs are hit-testable and forward clicks, so a press on a leg reaches
                        // the insert logic even when the leg is drawn over the layer's own hit
                        // area.
                        mapPolyline.MouseLeftButtonDown += this.OnMouseLeftButtonDown;
                        mapPolyline.MouseLeftButtonUp += this.OnMouseLeftButtonUp;
                        Children.Add(mapPolyline);
                        this._legsSnaphot[polyLineIdx].UiElements.Add(mapPolyline);
                    }
                }
            }

            // clear redundant elements
            int snapCountToDel = this._userObjectGeography.GeographyLocations.Count <= 0
                ? 0
                : this._legsSnaphot.Count - this._userObjectGeography.GeographyLocations.Count + 1;
            for (int snapIdx = 0; snapIdx < snapCountToDel; snapIdx++)
            {
                int lastIdx = this._legsSnaphot.Count - 1;
                foreach (UIElement uiElement in this._legsSnaphot[lastIdx].UiElements)
                {
                    Children.Remove(uiElement);
                }
                this._legsSnaphot.RemoveAt(lastIdx);
            }
        }

        /// <summary>
        /// Draw nodes of polygon
        /// </summary>
        /// <param name="mapBounding">Bounding of map in locations</param>
        /// <param name="brush">Color brush</param>
        /// <param name="isMapParametersChanged">Should map layer be redrawn?</param>
        private void DrawPoints(
            LocationRect mapBounding,
            SolidColorBrush brush,
            bool isMapParametersChanged)
        {
            // draw nodes
            for (int wpIndex = 0; wpIndex < this._userObjectGeography.GeographyLocations.Count; wpIndex++)
            {
                Location wpLocation = this._userObjectGeography.GeographyLocations[wpIndex];
                bool isSelected = this._selectedWpIdx == wpIndex;
                bool isNearby = this._nearbyWpIdx == wpIndex;
                // Duplicated points get a snapshot but no ellipse, so the indices stay aligned
                // with the locations.
                bool isVisible = !this._userObjectGeography.IsPointDuplicated(wpIndex);

                // skip node, if it was invalidated
                if (wpIndex < this._waypointsSnapshot.Count)
                {
                    // A point is rebuilt only when its position, selection, hover, visibility or
                    // the map parameters change.
                    if (GeoTools.IsLocationEquals(wpLocation, this._waypointsSnapshot[wpIndex].Position) &&
                        isSelected == this._waypointsSnapshot[wpIndex].IsSelected &&
                        isNearby == this._waypointsSnapshot[wpIndex].IsNearby &&
                        this._waypointsSnapshot[wpIndex].UiElement != null &&
                        !isMapParametersChanged &&
                        isVisible == this._waypointsSnapshot[wpIndex].IsVisible)
                    {
                        continue;
                    }

                    // remove node, if it was invalidated
                    Children.Remove(_waypointsSnapshot[wpIndex].UiElement);
                    this._waypointsSnapshot[wpIndex].UiElement = null;
                }

                // create empty snapshot info, if doesn't exist
                for (int snapIndex = 0; snapIndex < wpIndex - this._waypointsSnapshot.Count + 1; snapIndex++)
                {
                    this._waypointsSnapshot.Add(new WaypointSnapshot());
                }

                // save node parameters
                this._waypointsSnapshot[wpIndex].Position = wpLocation;
                this._waypointsSnapshot[wpIndex].IsSelected = isSelected;
                this._waypointsSnapshot[wpIndex].IsNearby = isNearby;
                // This is reset, so a point outside the view or a hidden point records no element
                // and is rebuilt on the next pass.
                this._waypointsSnapshot[wpIndex].UiElement = null;
                this._waypointsSnapshot[wpIndex].IsVisible = isVisible;
                var waypointLocationInRectPosition = AuxiliaryGeoTools.TryToPutLocationToRect(mapBounding, wpLocation);
                if (mapBounding.IsContain(waypointLocationInRectPosition))
                {
                    if (isVisible)
                    {
                        // draw node, if it is visible
                        int sizeInPx = this._nearbyWpIdx == wpIndex ? 14 : 8;
                        var waypoint = new System.Windows.Shapes.Ellipse
                        {
                            Fill = this._nearbyWpIdx == wpIndex ? null : brush,
                            Stroke = brush,
                            StrokeThickness = this._selectedWpIdx == wpIndex ? 2 : 1.5,
                            Width = sizeInPx,
                            Height = sizeInPx,
                            HorizontalAlignment = HorizontalAlignment.Center,
                            VerticalAlignment = VerticalAlignment.Center,
                            IsHitTestVisible = false
                        };
                        System.Windows.Controls.Panel.SetZIndex(waypoint, PointPriority);
                        // The ellipse is placed at the stored location, while the visibility check
                        // uses the copy moved into the view.
                        MapPanel.SetLocation(waypoint, wpLocation);
                        Children.Add(waypoint);
                        this._waypointsSnapshot[wpIndex].UiElement = waypoint;
                    }
                }
            }

            // clear redundant elements
            int snapCountToDel = this._waypointsSnapshot.Count - this._userObjectGeography.GeographyLocations.Count;
            for (int snapCountIndex = 0; snapCountIndex < snapCountToDel; snapCountIndex++)
            {
                int lastWpSnapIdx = this._waypointsSnapshot.Count - 1;
                if (this._waypointsSnapshot[lastWpSnapIdx].UiElement != null)
                {
                    Children.Remove(this._waypointsSnapshot[lastWpSnapIdx].UiElement);
                }

                this._waypointsSnapshot.RemoveAt(lastWpSnapIdx);
            }

            // draw new node
            if (this._nearbyWpIdx == -1 && this._prevWpIdx != -1)
            {
                var wpRenderElement = new System.Windows.Shapes.Ellipse
                {
                    Fill = brush,
                    Stroke = brush,
                    StrokeThickness = 1.5,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Width = 7,
                    Height = 7,
                    IsHitTestVisible = false
                };
                System.Windows.Controls.Panel.SetZIndex(wpRenderElement, PointPriority);
                Location wpLocation = AuxiliaryGeoTools.TryToPutLocationToRect(mapBounding, this._newPointLocation);
                MapPanel.SetLocation(wpRenderElement, wpLocation);
                Children.Add(wpRenderElement);
                this._newWaypointUiElement = wpRenderElement;
            }
        }

        /// <summary>
        /// Draw lines of polygon, that follow pointer in adding node mode
        /// </summary>
        /// <param name="mapBounding">Bounding of map in locations</param>
        /// <param name="brush">Color brush</param>
        private void DrawRubberband(LocationRect mapBounding, SolidColorBrush brush)
        {
            // The rubberband is drawn only in the free state, with no hover, no drag, no leg under
            // the cursor and no save running, and only when at least one point exists.
            if (_userObjectGeography.GeographyLocations.Count > 0 &&
                -1 == _nearbyWpIdx &&
                -1 == _selectedWpIdx &&
                -1 == _prevWpIdx &&
                _rubberbandWp != null &&
                !IsSavingUserObject)
            {
                // draw rubberband lines
                List<Location> correctedRelayedLocationsList = AuxiliaryGeoTools.FlattenLegLocations(
                    new List<Location>
                    {
                        (Location)_userObjectGeography.GeographyLocations[_userObjectGeography.GeographyLocations.Count - 1],
                        _rubberbandWp
                    });
                var legBoundingList = new LocationRect(new List<Location>
                {
                    correctedRelayedLocationsList[0],
                    correctedRelayedLocationsList[correctedRelayedLocationsList.Count - 1]
                });
                List<IEnumerable<Location>> coordinatesForDrawing = AuxiliaryGeoTools.CorrectLegCoordinates(
                    mapBounding,
                    correctedRelayedLocationsList,
                    legBoundingList);
                foreach (IEnumerable<Location> coordinatesForPartInDrawing in coordinatesForDrawing)
                {
                    // The rubberband is dashed and not hit-testable, so it never takes the clicks
                    // that add the point.
                    var mapPolyline = new MapPolyline
                    {
                        Stroke = brush,
                        StrokeThickness = 1.5,
                        StrokeDashArray = new DoubleCollection { 5, 3 },
                        IsHitTestVisible = false,
                        Locations = CoordinatesToLocationCollection(coordinatesForPartInDrawing)
                    };
                    System.Windows.Controls.Panel.SetZIndex(mapPolyline, LinePriority);
                    Children.Add(mapPolyline);
                    _rubbedbandUiElements.Add(mapPolyline);
                }
            }
        }

        /// <summary>
        /// Fill area of polygon with passed color
        /// </summary>
        /// <param name="mapBounding">Bounding of map in locations</param>
        /// <param name="brush">Color brush</param>
        /// <param name="isMapParametersChanged">Was map parameters changed</param>
        private void FillArea(
            LocationRect mapBounding,
            SolidColorBrush brush,
            bool isMapParametersChanged)
        {
            // A fill needs at least 3 points. With fewer points any previous fill is removed.
            if (_userObjectGeography.GeographyLocations.Count >= 3)
            {
                var claculatedLocations = AuxiliaryGeoTools.FlattenLegLocations(_userObjectGeography.GeographyLocations.Cast<Location>().ToList());
                LocationRect bounding = GeoTools.CalculateBounding(claculatedLocations);

                // correct coordinates for drawing
                double? shiftToRightSide, shiftToLeftSide;
                List<IEnumerable<Location>> coordinatesForDrawing = CorrectCoordinates(
                    mapBounding,
                    claculatedLocations,
                    bounding,
                    out shiftToRightSide,
                    out shiftToLeftSide);
                var correctCoordinatesParameters = new Tuple<double?, double?>(shiftToRightSide, shiftToLeftSide);

                // draw node, if it is visible
                if (isMapParametersChanged ||
                    this._areaSnapshot == null ||
                    this._areaSnapshot.UiElements == null ||
                    this._areaSnapshot.UiElements.Count <= 0 ||
                    this._areaSnapshot.Locations == null ||
                    claculatedLocations == null ||
                    AreLocationsChanged(this._areaSnapshot.Locations, claculatedLocations) ||
                    this._areaSnapshot.AreParametersChanged(correctCoordinatesParameters))
                {
                    // remove previous area
                    ClearAreaSnapshotInfo();

                    // remember new info
                    Color fillColor = CurrentConfiguration.Instance.ColorTable.GetColor(FeatureType.EditedUserObjectGeometryFill);
                    var fillBrush = new SolidColorBrush(fillColor);
                    this._areaSnapshot = new AreaSnapshot
                    {
                        Locations = claculatedLocations,
                        CorrectCoordinatesParameters = correctCoordinatesParameters
                    };

                    foreach (IEnumerable<Location> oneRingCoordinates in coordinatesForDrawing)
                    {
                        List<Location> oneRingCoordinatesList = oneRingCoordinates != null ? oneRingCoordinates.ToList() : null;

                        if (oneRingCoordinatesList != null)
                        {
                            var areaShape = new MapPolygon
                            {
                                IsHitTestVisible = false,
                                StrokeThickness = 0.5,
                                Stroke = brush,
                                Fill = fillBrush,
                                ExteriorRing = oneRingCoordinatesList
                            };
                            System.Windows.Controls.Panel.SetZIndex(areaShape, PolygonPriority);
                            Children.Add(areaShape);
                            _areaSnapshot.UiElements.Add(areaShape);
                        }
                    }
                }
                // don't redraw node, if nothing was chnaged
            }
            else
            {
                ClearAreaSnapshotInfo();
            }
        }

        /// <summary>
        /// Are passed in lists contain different 3 location (not zeroes),
        /// and thay are different in amount of positions?
        /// </summary>
        /// <param name="oldList">Old list of locations</param>
        /// <param name="newList">New list of locations</param>
        /// <returns>Are lists different</returns>
        private bool AreLocationsChanged(List<Location> oldList, List<Location> newList)
        {
            // are lists different in locations?
            if (oldList.Count != newList.Count)
            {
                return true;
            }

            // are locations the same?
            for (int index = 0; index < oldList.Count; index++)
            {
                if (!GeoTools.IsLocationEquals(oldList[index], newList[index]))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Clear rubberband ui elements
        /// </summary>
        private void ClearRubbedbandUiElements()
        {
            if (0 < _rubbedbandUiElements.Count)
            {
                foreach (UIElement rubbedbandUiElement in _rubbedbandUiElements)
                {
                    Children.Remove(rubbedbandUiElement);
                }

                _rubbedbandUiElements.Clear();
            }
        }

        /// <summary>
        /// Remove area snapshot from layer
        /// </summary>
        private void ClearAreaSnapshotInfo()
        {
            // The snapshot is cleared only when it held elements. A snapshot without a list stays
            // in place.
            if (this._areaSnapshot != null && this._areaSnapshot.UiElements != null)
            {
                foreach (UIElement uiElement in this._areaSnapshot.UiElements)
                {
                    if (Children.Contains(uiElement))
                    {
                        Children.Remove(uiElement);
                    }
                }

                _areaSnapshot = null;
            }
        }

        /// <summary>
        /// Update context menu actions according to source entity
        /// </summary>
        private void UpdateContextMenuInfo()
        {
            if (this._userObjectGeography == null)
            {
                return;
            }

            if (this._userObjectGeography.ObjectGeographyType == UserObjectGeography.GeographyType.Point)
            {
                // A pin gets an empty action list, so right-clicking a pin never opens a menu.
                this._actions = new ObservableCollection<ContextAction>();
            }
            else if (
                this._userObjectGeography.ObjectGeographyType == UserObjectGeography.GeographyType.Line ||
                this._userObjectGeography.ObjectGeographyType == UserObjectGeography.GeographyType.Polygon)
            {
                this._actions = new ObservableCollection<ContextAction>(
                    new List<ContextAction>
                        {
                            new ContextAction(this._removePointCommand, "Remove current point", null)
                        });
            }
        }

        /// <summary>
        /// Is some point of polygon or line is closest to posotion?
        /// </summary>
        /// <param name="point">Mouse position</param>
        /// <returns>Index of waypoint</returns>
        private int GetNearbyPoint(Point point)
        {
            if (this.EditedUserObjectViewModel == null ||
                this.EditedUserObjectViewModel.IsEditingInitializing ||
                this.IsSavingUserObject ||
                this._userObjectGeography == null ||
                this._userObjectGeography.GeographyLocations == null)
            {
                return -1;
            }

            LocationRect currentViewport = ParentMap.BoundingRect;
            // The pin hit box is ±16 px around the raised point. Line and polygon vertices use ±15
            // px around the vertex itself.
            int symbolHeight = this._userObjectGeography.ObjectGeographyType == UserObjectGeography.GeographyType.Point
                ? 16
                : 15;
            // The first matching index wins, so with overlapping points the lowest index is the
            // one picked.
            for (int idx = 0; idx < this._userObjectGeography.GeographyLocations.Count; idx++)
            {
                Point hoveredNodePosition = ParentMap.LocationToViewportPoint(
                    AuxiliaryGeoTools.TryToPutLocationToRect(currentViewport, this._userObjectGeography.GeographyLocations[idx]));
                if (this._userObjectGeography.ObjectGeographyType == UserObjectGeography.GeographyType.Point)
                {
                    // The pin image is bottom-aligned at its location, so the hit target is moved
                    // up by 16 px toward the centre of the icon.
                    hoveredNodePosition.Y -= symbolHeight;
                }

                if (Math.Abs(hoveredNodePosition.X - point.X) < symbolHeight &&
                    Math.Abs(hoveredNodePosition.Y - point.Y) < symbolHeight)
                {
                    return idx;
                }
            }

            return -1;
        }

        /// <summary>
        /// Is I should offer to add new point at the specified position of last point
        /// </summary>
        /// <param name="c">Mouse position</param>
        /// <returns>Is I should offer to add new point at the specified position of last point</returns>
        private bool GetProjectedLocation(Point c)
        {
            var userObjectViewModel = this.EditedUserObjectViewModel;
            if (userObjectViewModel == null ||
                this.EditedUserObjectViewModel.IsEditingInitializing ||
                this.IsSavingUserObject ||
                _userObjectGeography == null ||
                _userObjectGeography.GeographyLocations == null)
            {
                return false;
            }

            bool isProjectionFound = false;
            // The limit is 10 px from the leg, which matches the 20x20 hit-test box around the
            // cursor.
            double minDistToClosestLeg = 10;
            // This is reset before the search, so a failed search leaves no insert candidate and
            // DrawPoints shows no new-point marker.
            _prevWpIdx = -1;

            // get UiElements, that crosses probably mouse position
            var cursorBounding = new Rect(
                new Point(c.X - 10, c.Y - 10),
                new System.Windows.Size(20, 20));
            var nearbyUiElements = new List<UIElement>();
            // The hit test collects only elements that are hit-test visible. Points, the
            // rubberband and the fill are non-hit-testable, so only leg polylines can match.
            VisualTreeHelper.HitTest(
                this,
                null,
                (hit) =>
                {
                    nearbyUiElements.Add((UIElement)hit.VisualHit);
                    return HitTestResultBehavior.Continue;
                },
                new GeometryHitTestParameters(new RectangleGeometry(cursorBounding)));

            // get indices of closest legs of polyline
            var closestLegsIdxes = new List<int>();
            foreach (UIElement uiElement in nearbyUiElements)
            {
                var polyline = uiElement as MapPolyline;
                if (polyline != null)
                {
                    // A hit element is mapped back to its leg index through the leg snapshots.
                    // This relies on the snapshots holding exactly the polylines that are
                    // currently drawn.
                    for (int lineIdx = 0; lineIdx < this._legsSnaphot.Count; lineIdx++)
                    {
                        // Both wrap copies of a leg belong to the same snapshot, so either copy
                        // resolves to the same leg index.
                        if (this._legsSnaphot[lineIdx].UiElements.Any(e => Equals(e, polyline)))
                        {
                            closestLegsIdxes.Add(lineIdx);
                            break;
                        }
                    }
                }
            }

            // there is no closest legs
            if (closestLegsIdxes.Count == 0)
            {
                return false;
            }

            LocationRect mapBounding = this.ParentMap.BoundingRect;

            // search closest point for each leg
            foreach (int closestLegIdx in closestLegsIdxes)
            {
                // calculate relayed path
                List<Location> correctedRelayedLocationsList = AuxiliaryGeoTools.FlattenLegLocations(
                    new List<Location>
                    {
                        (Location)this._userObjectGeography.GeographyLocations[closestLegIdx],
                        (Location)this._userObjectGeography.GeographyLocations[closestLegIdx + 1]
                    });
                var legBoundingList = new LocationRect(new List<Location>
                    {
                        correctedRelayedLocationsList[0],
                        correctedRelayedLocationsList[correctedRelayedLocationsList.Count - 1]
                    });
                List<IEnumerable<Location>> coordinatesForDrawing =
                    AuxiliaryGeoTools.CorrectLegCoordinates(mapBounding, correctedRelayedLocationsList, legBoundingList);

                // calculate nearby point
                foreach (IEnumerable<Location> coordForDrawingInOnePart in coordinatesForDrawing)
                {
                    List<Location> coordForDrawingInOnePartList = coordForDrawingInOnePart.ToList();
                    if (2 <= coordForDrawingInOnePartList.Count)
                    {
                        for (int idx = 1; idx < coordForDrawingInOnePartList.Count; idx++)
                        {
                            Point pointA = this.ParentMap.LocationToViewportPoint(coordForDrawingInOnePartList[idx - 1]);
                            Point pointB = this.ParentMap.LocationToViewportPoint(coordForDrawingInOnePartList[idx]);
                            double distA = Math.Sqrt(
                                (pointB.X - pointA.X) * (pointB.X - pointA.X) +
                                (pointB.Y - pointA.Y) * (pointB.Y - pointA.Y));
                            // A zero-length segment gives a zero denominator, so both parameters
                            // become NaN or infinity, and the range check below then rejects the
                            // segment.
                            double denomenator = distA * distA;

                            // s = ((Ay - Cy)(Bx - Ax) - (Ax - Cx)(By - Ay)) / (r_AB * r_AB)
                            double parameter = ((pointA.Y - c.Y) * (pointB.X - pointA.X) -
                                                (pointA.X - c.X) * (pointB.Y - pointA.Y)) / denomenator;

                            // r = ((Cx - Ax)(Bx - Ax) + (Cy - Ay)(By - Ay)) / (r_AB * r_AB)
                            double projectionParameter = ((c.X - pointA.X) * (pointB.X - pointA.X) +
                                                          (c.Y - pointA.Y) * (pointB.Y - pointA.Y)) / denomenator;

                            // dist = |s| * |AB|
                            double distFromCursorToLine = Math.Abs(parameter) * distA;

                            // Only feet that lie between A and B count, so a cursor beyond either
                            // end of a leg never offers an insert point. The threshold then
                            // shrinks to the best distance found so far, so the nearest leg wins.
                            if (projectionParameter >= 0 &&
                                projectionParameter <= 1 &&
                                distFromCursorToLine < minDistToClosestLeg)
                            {
                                // P_x = Ax + r * (Bx - Ax), P_y = Ay + r * (By - Ay)
                                var result = new Point
                                {
                                    X = pointA.X + projectionParameter * (pointB.X - pointA.X),
                                    Y = pointA.Y + projectionParameter * (pointB.Y - pointA.Y)
                                };

                                // The new location is taken from the projected screen point, so it
                                // lies on the drawn (possibly wrapped) line rather than on the
                                // great circle.
                                this._newPointLocation = this.ParentMap.ViewportPointToLocation(result);
                                if (this._newPointLocation != null)
                                {
                                    this._prevWpIdx = closestLegIdx;
                                    minDistToClosestLeg = distFromCursorToLine;
                                    isProjectionFound = true;
                                }
                            }
                        }
                    }
                }
            }

            return isProjectionFound;
        }

        /// <summary>
        /// Remove point close to mouse cursor
        /// </summary>
        /// <param name="parameter">Parameter</param>
        private void RemovePoint(object parameter)
        {
            if (this.EditedUserObjectViewModel == null ||
                this.EditedUserObjectViewModel.IsEditingInitializing ||
                this.IsSavingUserObject ||
                this._userObjectGeography == null)
            {
                return;
            }

            // This relies on the nearby index still pointing at the point that was right-clicked.
            // All indices are reset afterwards, because removal shifts the later positions.
            this._userObjectGeography.GeographyLocations.RemoveAt(this._nearbyWpIdx);
            this._selectedWpIdx = this._nearbyWpIdx = this._prevWpIdx = -1;
            this._currentMode = Mode.None;

            Redraw();
        }

        /// <summary>
        /// Can execute remove point comand?
        /// </summary>
        /// <param name="parameter">Command parameter</param>
        /// <returns>Can execute remove point comand</returns>
        private bool CanExecuteRemovePointCommand(object parameter)
        {
            // Removal is allowed only when the geography permits it for the hovered index, for
            // example to keep a minimum point count.
            return
                this._nearbyWpIdx != -1 &&
                this._userObjectGeography != null &&
                this._userObjectGeography.IsAbleToRemoveLocation(this._nearbyWpIdx);
        }

        /// <summary>
        /// User object geography property changed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="propertyChangedEventArgs">Event parameter</param>
        private void OnUserObjectGeographyPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var ug = sender as UserObjectGeography;
            if (ug != null &&
                propertyChangedEventArgs.PropertyName == "ObjectGeographyType")
            {
                Reinitialize();
                Redraw();
            }
        }

        /// <summary>
        /// User object view model property changed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="propertyChangedEventArgs">Event parameter</param>
        private void UserObjectViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var source = sender as UserObjectViewModel;
            if (source != null &&
                (propertyChangedEventArgs.PropertyName == "EditedGeography" ||
                 propertyChangedEventArgs.PropertyName == "IsEditingInitializing"))
            {
                // wait
                this.Dispatcher?.BeginInvoke(new Action(() =>
                {
                    SubscribeToObjectGeographyChangeEvent();

                    Reinitialize();
                    Redraw();
                }));
            }
        }

        /// <summary>
        /// Subscribe to object geography changed event
        /// </summary>
        private void SubscribeToObjectGeographyChangeEvent()
        {
            // unsubscribe from previous
            if (this._userObjectGeography != null)
            {
                // The previous geography is unsubscribed first, so that it cannot keep triggering
                // redraws of this layer.
                this._userObjectGeography.PropertyChanged -= this.OnUserObjectGeographyPropertyChanged;
            }

            // subscribe to new
            this._userObjectGeography = this.EditedUserObjectViewModel != null
                ? this.EditedUserObjectViewModel.EditedGeography
                : null;
            if (this._userObjectGeography != null)
            {
                this._userObjectGeography.PropertyChanged += this.OnUserObjectGeographyPropertyChanged;
            }
        }

        /// <summary>
        /// Raised, when IsSavingUserObject property changed
        /// </summary>
        /// <param name="d">Dependence object</param>
        /// <param name="e">Event parameters</param>
        private static void OnIsSavingUserObjectPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var layer = (EditedUserObjectMapLayer)d;

            // The rubberband is removed at once when saving starts. The redraw is queued for the
            // dispatcher.
            if (layer.IsSavingUserObject)
            {
                layer.ClearRubbedbandUiElements();
            }

            // wait
            layer.Dispatcher?.BeginInvoke(new Action(() =>
            {
                layer.Redraw();
            }));
        }

        /// <summary>
        /// Correct boundings
        /// </summary>
        /// <param name="mapBounding">Map bounding</param>
        /// <param name="coordinates">Coordinates</param>
        /// <param name="coordinatesBounding">Current coordinates</param>
        /// <param name="shiftToRightSide">Shift for coordinates to draw on right side</param>
        /// <param name="shiftToLeftSide">Shift for coordinates to draw on left side</param>
        /// <returns>List with coordinates, ready to draw on the map</returns>
        private static List<IEnumerable<Location>> CorrectCoordinates(
            LocationRect mapBounding,
            IEnumerable<Location> coordinates,
            LocationRect coordinatesBounding,
            out double? shiftToRightSide,
            out double? shiftToLeftSide)
        {
            // Picks whole-turn longitude shifts that move the drawn geometry next to the map
            // centre. Example: map centre 170, object centre -170, so shift is 340,
            // Ceiling(340/360)=1, and the right copy moves by 360 and the left copy moves by 0.
            double shift = mapBounding.Center.Longitude - coordinatesBounding.Center.Longitude;
            // The cast to int truncates toward zero, but Ceiling has already made the quotient
            // whole, so the right shift is always a multiple of 360 that is at least the raw
            // shift.
            double shiftToRightSideInternal = 360 * (int)Math.Ceiling(shift / 360);
            // The left copy always sits exactly one turn west of the right copy, so at most two
            // copies are produced.
            double shiftToLeftSideInternal = shiftToRightSideInternal - 360;

            LocationRect newRectRightSide = new LocationRect(
                coordinatesBounding.North,
                coordinatesBounding.West + shiftToRightSideInternal,
                coordinatesBounding.South,
                coordinatesBounding.East + shiftToRightSideInternal);
            LocationRect newRectLeftSide = new LocationRect(
                coordinatesBounding.North,
                coordinatesBounding.West + shiftToLeftSideInternal,
                coordinatesBounding.South,
                coordinatesBounding.East + shiftToLeftSideInternal);

            var result = new List<IEnumerable<Location>>();
            // A copy is emitted only when its shifted bounding overlaps the visible longitude
            // span, so a view that crosses the date line can get both copies and a narrow view
            // gets one.
            if (newRectRightSide.West < mapBounding.East)
            {
                // Select is deferred, so each copy is computed when it is enumerated, and it is
                // recomputed on every enumeration.
                result.Add(
                    coordinates.Select(coord => new Location(
                        coord.Latitude,
                        coord.Longitude + shiftToRightSideInternal)));
                // The shifts chosen are returned so that snapshots can tell when the same geometry
                // has to be drawn at a different wrap.
                shiftToRightSide = shiftToRightSideInternal;
            }
            else
            {
                shiftToRightSide = null;
            }

            if (mapBounding.West < newRectLeftSide.East)
            {
                result.Add(
                    coordinates.Select(coord => new Location(
                        coord.Latitude,
                        coord.Longitude + shiftToLeftSideInternal)));
                shiftToLeftSide = shiftToLeftSideInternal;
            }
            else
            {
                shiftToLeftSide = null;
            }

            return result;
        }

        /// <summary>
        /// Source user object view model was changed.
        /// Refresh polygon
        /// </summary>
        /// <param name="d">Source object of depenency property</param>
        /// <param name="e">Event parameters</param>
        private static void OnSourceUserObjectViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var layer = (EditedUserObjectMapLayer)d;

            // unsubscribe previous view model
            var oldSourceModel = e.OldValue as UserObjectViewModel;
            if (oldSourceModel != null)
            {
                oldSourceModel.PropertyChanged -= layer.UserObjectViewModelOnPropertyChanged;
            }

            // subscribe new view model
            var newSourceModel = e.NewValue as UserObjectViewModel;
            if (newSourceModel != null)
            {
                // Only the newest view model stays subscribed. The geography is rebound at once
                // and the redraw is queued.
                newSourceModel.PropertyChanged += layer.UserObjectViewModelOnPropertyChanged;
            }

            // subscribe new object geography view model
            layer.SubscribeToObjectGeographyChangeEvent();

            layer.Reinitialize();

            // wait
            layer.Dispatcher?.BeginInvoke(new Action(() =>
            {
                layer.Redraw();
            }));
        }
    }
}
