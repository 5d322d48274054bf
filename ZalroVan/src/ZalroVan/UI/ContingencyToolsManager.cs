/*
 * Sets up the map's contingency tools: it adds two marker layers with fixed z-order, gives them to
 * the go-to-position and go-to-port controllers, and reacts to changes of the shared
 * ContingencyToolsState. Toggling the ERBL or measurement flag starts or stops the first matching
 * layer found among the map's children. Turning port search on focuses the port text box, after
 * port data has loaded if needed. Mouse moves update the cursor coordinates, and viewport changes
 * resize the scale bar.
 */
using MapControl;
using ZalroVan.BL.Ports;
using ZalroVan.Configurations;
using ZalroVan.UI.Controllers;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Layers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZalroVan.UI.Converters;

namespace ZalroVan.UI
{
    internal class ContingencyToolsManager
    {
        /// <summary>
        /// Z-indexes place the go-to-position markers below the go-to-port labels, and both above
        /// the chart catalog layer at 7.
        /// </summary>
        private const int GoToPositionMarkerLayerPriority = 11;
        private const int GoToPortLayerPriority = 12;

        private const double MapScaleBarWidth = 100;
        private const double EarthRadius = 6378137;
        private const double MetersInNauticalMile = 1852;

        private GoToPositionController _goToPositionController;
        private GoToPortController _goToPortController;
        private readonly MapPage _mapPage;

        public ContingencyToolsManager(Map map, MapPage mapPage)
        {
            _map = map;
            _mapPage = mapPage;
            var goToPositionLayer = new MapLayer();
            Panel.SetZIndex(goToPositionLayer, GoToPositionMarkerLayerPriority);
            _map.Children.Add(goToPositionLayer);
            _goToPositionController = new GoToPositionController(map,goToPositionLayer,
                mapPage.GoToPositionButton, mapPage.GoToPositionLocationControl);
            var goToPortLayer = new MapLayer();
            Panel.SetZIndex(goToPortLayer, GoToPortLayerPriority);
            _map.Children.Add(goToPortLayer);

            _goToPortController = new GoToPortController(_map,goToPortLayer, _mapPage);
            // The weak subscription keeps the long-lived configuration singleton from holding this
            // manager alive.
            WeakEventManager<ContingencyToolsState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.ContingencyToolsState,
                nameof(ContingencyToolsState.PropertyChanged),
                OnContingencyToolsStatePropertyChanged);
            // Runs the handler once at start-up, so port search that is already on gets its focus
            // handling; the handler never reads sender, so null is fine.
            OnContingencyToolsStatePropertyChanged(null, new PropertyChangedEventArgs(nameof(ContingencyToolsState.IsSearchPort)));

            // The cursor position and scale panels are shown by their switches (MapPage.xaml);
            // their values follow the mouse and the viewport.
            _map.MouseMove += (sender, args) => ShowCursorPosition(_map.ViewportPointToLocation(args.GetPosition(_map)));
            _map.ViewportChanged += (sender, args) => UpdateMapScale();
        }

        private void ShowCursorPosition(Location location)
        {
            // The longitude is mapped into the -180..180 range before formatting, and the bool
            // argument selects latitude (true) or longitude (false) output.
            _mapPage.CursorPositionTextBlock.Text = LatitudeConverter.Format(location.Latitude, true) + "   " +
                                                    LatitudeConverter.Format(GeoTools.MapLongitudeTo180_180(location.Longitude), false);
        }

        /// <summary>
        /// Sizes the scale bar to a round distance (1, 2 or 5 times a power of ten, in metres below
        /// a nautical mile, else in nautical miles) about MapScaleBarWidth pixels long at the map's
        /// center.
        /// </summary>
        private void UpdateMapScale()
        {
            // At zoom level z the world's 360 degrees of longitude are 256 * 2^z pixels wide.
            var metersPerPixel = 2 * Math.PI * EarthRadius * Math.Cos(GeoTools.DegToRad(_map.Center.Latitude)) / (256 * Math.Pow(2, _map.ZoomLevel));
            var meters = metersPerPixel * MapScaleBarWidth;
            // Distances under one nautical mile are shown in metres (unit 1), longer ones in
            // nautical miles.
            var unit = meters < MetersInNauticalMile ? 1 : MetersInNauticalMile;
            var magnitude = Math.Pow(10, Math.Floor(Math.Log10(meters / unit)));
            // At latitude 0 and zoom 10, metersPerPixel is about 152.87, so meters is about 15287
            // and meters/unit about 8.25; magnitude is 1, 5 is the first candidate not above 8.25,
            // and the bar becomes 5 NM, about 60.6 px wide. Because magnitude never exceeds
            // meters/unit, the 1× candidate always matches and First cannot throw.
            var length = new[] { 5, 2, 1 }.Select(m => m * magnitude).First(l => l <= meters / unit || l == magnitude);

            _mapPage.MapScaleBar.Width = length * unit / metersPerPixel;
            _mapPage.MapScaleTextBlock.Text = string.Format(unit == 1 ? "{0} m" : "{0} NM", length);
        }

        private void OnContingencyToolsStatePropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (nameof(ContingencyToolsState.IsErblOn) == propertyChangedEventArgs.PropertyName)
            {
                ErblMapLayer erblMapLayer = null;
                // Takes the first ErblMapLayer among the map's children; if there is none, the
                // flag change does nothing.
                foreach (var child in _map.Children)
                {
                    erblMapLayer = child as ErblMapLayer;
                    if (erblMapLayer != null)
                    {
                        break;
                    }
                }
                if (erblMapLayer != null)
                {
                    // The current flag value is read back from the state, so on creates a new ERBL
                    // and off stops editing.
                    if (CurrentConfiguration.Instance.ContingencyToolsState.IsErblOn)
                    {
                        erblMapLayer.CreateNew();
                    }
                    else
                    {
                        erblMapLayer.StopEditing();
                    }
                }
            }

            if (nameof(ContingencyToolsState.IsMessurementToolOn) == propertyChangedEventArgs.PropertyName)
            {
                DistanceMeasurementToolMapLayer distanceMeasurementToolMapLayer = null;
                // Same lookup as above: the first measurement layer found gets the on/off switch,
                // and if none is found the change is ignored.
                foreach (var child in _map.Children)
                {
                    distanceMeasurementToolMapLayer = child as DistanceMeasurementToolMapLayer;
                    if (distanceMeasurementToolMapLayer != null)
                    {
                        break;
                    }
                }
                if (distanceMeasurementToolMapLayer != null)
                {
                    if (CurrentConfiguration.Instance.ContingencyToolsState.IsMessurementToolOn)
                    {
                        distanceMeasurementToolMapLayer.StartMeasuring();
                    }
                    else
                    {
                        distanceMeasurementToolMapLayer.StopMeasuring();
                    }
                }
            }

            // Only the switch to on is handled here; when port search turns off,
            // GoToPortController removes the port marker.
            if (nameof(ContingencyToolsState.IsSearchPort) == propertyChangedEventArgs.PropertyName
             && CurrentConfiguration.Instance.ContingencyToolsState.IsSearchPort)
            {
                System.Action focusAction = () =>
                {
                    // The text box is searched inside porttextbox's visual tree, so a null result
                    // just skips focusing.
                    var textBox = VisualTreeHelperUtils.FindChild<TextBox>(_mapPage.porttextbox);
                    textBox?.Focus();
                };

                // Focus happens only when the search grid's DataContext is a PortsDataManager.
                if (_mapPage.PortSearchControlGrid.DataContext != null)
                {
                    var portsData = _mapPage.PortSearchControlGrid.DataContext as PortsDataManager;
                    if (portsData != null)
                    {
                        if (!portsData.IsInitializing && portsData.Ports != null)
                        {
                            // Once ports are loaded, focusing is queued on the UI dispatcher
                            // instead of running inside this property-change call.
                            Application.Current.Dispatcher.BeginInvoke(focusAction);
                        }
                        else
                        {
                            // While ports are missing or still loading, the focus action is handed
                            // to Initialize.
                            portsData.Initialize(focusAction);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set once in the constructor and read by all handlers.
        /// </summary>
        private Map _map { get; }
    }
}
