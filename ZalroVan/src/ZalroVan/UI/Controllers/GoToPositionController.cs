/*
 * Moves the map to a location entered in a GeoLocationControl when a button is clicked, and draws
 * a corner-bracket marker there on its own layer. The click handler reads the location, recenters
 * and zooms the map, and then calls SetGoToPositionMarker. That method and a handler on the
 * contingency tools state share the _goToPositionMarker field. A new click replaces any existing
 * marker, and turning IsGoToPositionOn off removes it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MapControl;
using ZalroVan.Configurations;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Layers;
using Path = System.Windows.Shapes.Path;
using Point = System.Windows.Point;

namespace ZalroVan.UI.Controllers
{
	class GoToPositionController
	{
		private readonly Map _map;
		private readonly MapLayer _goToPositionMarkerLayer;
		/// <summary>
		/// Holds the marker currently on the layer, or null when none is shown;
		/// SetGoToPositionMarker removes the old marker before adding a new one, so at most one
		/// exists at a time.
		/// </summary>
		private UIElement _goToPositionMarker;
		private readonly GeoLocationControl _goToPositionLocationControl;

		public GoToPositionController(Map map, MapLayer goToPositionMarkerLayer, Button goToPositionButton, GeoLocationControl goToPositionLocationControl)
		{
			_map = map;
			goToPositionButton.Click += OnGoToPositionClick;
			_goToPositionMarkerLayer = goToPositionMarkerLayer;
			_goToPositionLocationControl = goToPositionLocationControl;

			// Only changes to IsGoToPositionOn are acted on; the handler compares the property
			// name and ignores every other change.
			WeakEventManager<ContingencyToolsState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.ContingencyToolsState, "PropertyChanged",
				delegate (object sender, PropertyChangedEventArgs args)
				{
					if ("IsGoToPositionOn" == args.PropertyName)
					{
                        // The marker is cleared only when the tool is switched off; switching it
                        // back on draws nothing until the next click.
                        if (!CurrentConfiguration.Instance.ContingencyToolsState.IsGoToPositionOn && _goToPositionMarker != null)
						{
							_goToPositionMarkerLayer.Children.Remove(_goToPositionMarker);
							_goToPositionMarker = null;
						}
					}
				});
		}
		private void OnGoToPositionClick(object sender, RoutedEventArgs e)
		{
			// Every exception is caught and ignored, so if reading GeoLocation throws, the map
			// center, zoom and marker stay as they were.
			try {
				var location = _goToPositionLocationControl.GeoLocation;
				_map.Center = location;
				// Each jump sets the zoom to the fixed level 13, whatever the zoom was before.
				_map.ZoomLevel = 13;
				SetGoToPositionMarker(location);
			} catch {
			}
		}

		private void SetGoToPositionMarker(Location location)
		{
			// The previous marker is removed before the null check, so a call with null only
			// clears the marker.
			if (_goToPositionMarker != null)
			{
				_goToPositionMarkerLayer.Children.Remove(_goToPositionMarker);
				_goToPositionMarker = null;
			}

			if (location == null)
				return;

			// Four white L-shaped brackets mark the corners of a 20×20 square centered on (0,0),
			// each with 5-unit arms; for example, the first runs from (-10,5) to (-10,10) to
			// (-5,10).
			var pathWhite = new Path
			{
				Stroke = new SolidColorBrush(Colors.White),
				StrokeThickness = 2,
				Data = new PathGeometry
				{
					Figures = new PathFigureCollection
					{
						new PathFigure
						{
							StartPoint = new Point(-10, 5),
							Segments = new PathSegmentCollection
							{
								new PolyLineSegment
								{
									Points = new PointCollection
									{
										new Point(-10, 10),
										new Point(-5, 10)
									}
								}
							}
						},
						new PathFigure
						{
							StartPoint = new Point(5, 10),
							Segments = new PathSegmentCollection
							{
								new PolyLineSegment
								{
									Points = new PointCollection
									{
										new Point(10, 10),
										new Point(10, 5)
									}
								}
							}
						},
						new PathFigure
						{
							StartPoint = new Point(10, -5),
							Segments = new PathSegmentCollection
							{
								new PolyLineSegment
								{
									Points = new PointCollection
									{
										new Point(10, -10),
										new Point(5, -10)
									}
								}
							}
						},
						new PathFigure
						{
							StartPoint = new Point(-5, -10),
							Segments = new PathSegmentCollection
							{
								new PolyLineSegment
								{
									Points = new PointCollection
									{
										new Point(-10, -10),
										new Point(-10, -5)
									}
								}
							}
						}
					}
				}
			};

			// These are the same brackets scaled by 1.25 (10→12.5, 5→6.25) and drawn as a thin
			// black line, so they sit just outside the white ones as an outline.
			var pathBlack = new Path
			{
				Stroke = new SolidColorBrush(Colors.Black),
				StrokeThickness = 0.5,
				Data = new PathGeometry
				{
					Figures = new PathFigureCollection
					{
						new PathFigure
						{
							StartPoint = new Point(-12.5, 6.25),
							Segments = new PathSegmentCollection
							{
								new PolyLineSegment
								{
									Points = new PointCollection
									{
										new Point(-12.5, 12.5),
										new Point(-6.25, 12.5)
									}
								}
							}
						},
						new PathFigure
						{
							StartPoint = new Point(6.25, 12.5),
							Segments = new PathSegmentCollection
							{
								new PolyLineSegment
								{
									Points = new PointCollection
									{
										new Point(12.5, 12.5),
										new Point(12.5, 6.25)
									}
								}
							}
						},
						new PathFigure
						{
							StartPoint = new Point(12.5, -6.25),
							Segments = new PathSegmentCollection
							{
								new PolyLineSegment
								{
									Points = new PointCollection
									{
										new Point(12.5, -12.5),
										new Point(6.25, -12.5)
									}
								}
							}
						},
						new PathFigure
						{
							StartPoint = new Point(-6.25, -12.5),
							Segments = new PathSegmentCollection
							{
								new PolyLineSegment
								{
									Points = new PointCollection
									{
										new Point(-12.5, -12.5),
										new Point(-12.5, -6.25)
									}
								}
							}
						}
					}
				},
			};
			// Both paths are grouped in one Canvas so that one location and one Remove call handle
			// the whole marker.
			var grp = new Canvas();
			grp.Children.Add(pathWhite);
			grp.Children.Add(pathBlack);
			MapPanel.SetLocation(grp, location);
			_goToPositionMarkerLayer.Children.Add(grp);
			// The canvas is kept so that the next call or the IsGoToPositionOn handler can take it
			// off the layer.
			_goToPositionMarker = grp;
		}
	}
}
