using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZalroVan.AccountManagement;
using ZalroVan.BL.Ports;
using ZalroVan.Configurations;
using ZalroVan.OfflineTransport;
using ZalroVan.UI.Controllers;
using ZalroVan.UI.Converters;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Notifications;

namespace ZalroVan.UI
{
    /// <summary>
    /// The map page. It is built after login (or the offline start) and after
    /// CurrentConfiguration.Initialize(), because every controller takes the state objects that
    /// Initialize makes; it creates the controllers, layers and panels in the order they stack.
    /// </summary>
    public partial class MapPage
    {
        // The controllers follow their state through weak events, so the page keeps them.
        private readonly MapModesController _mapModesController;
        private readonly WeatherController _weatherController;
        private readonly WeatherController2 _weatherController2;
        private readonly PiracyController _piracyController;
        private readonly AisOverviewController _aisOverviewController;
        private readonly ChartCatalogController _chartCatalogController;
        private readonly UserObjectController _userObjectController;
        private readonly ContingencyToolsManager _contingencyToolsManager;
        private readonly FleetController _fleetController;
        private readonly NotificationManager _notificationManager;

        public MapPage()
        {
            InitializeComponent();
            var configuration = CurrentConfiguration.Instance;

            _mapModesController = new MapModesController(Map);

            // Weather tiles, gridded weather and cyclones, piracy incidents, with their panels and
            // time sliders bound to their states.
            _weatherController = new WeatherController(Map);
            _weatherController2 = new WeatherController2();
            Map.Children.Add(new WeatherLayer2());
            _piracyController = new PiracyController(Map);
            WeatherSection.DataContext = configuration.WeatherState;
            WeatherTimeSlider.DataContext = configuration.WeatherState;
            WeatherSection2.DataContext = configuration.WeatherStateNew;
            WeatherTimeSlider2.DataContext = configuration.WeatherStateNew;
            PiracySection.DataContext = configuration.PiracyState;

            _aisOverviewController = new AisOverviewController(Map);
            _chartCatalogController = new ChartCatalogController(Map);
            _userObjectController = new UserObjectController(Map);
            UserObjectsControl.SetBinding(DataContextProperty, new Binding(nameof(UserObjectController.UserObjectManagerViewModel)) { Source = _userObjectController });
            BindVisibility(UserObjectsControl, nameof(SettingsToolsState.IsUserObjectsPanelOn));

            // The navigation tools: the manager finds the ERBL and distance layers among the map's
            // children and runs the go-to-position and port search panels.
            Map.Children.Add(new ErblMapLayer());
            Map.Children.Add(new DistanceMeasurementToolMapLayer());
            var gridMapLayer = new GridMapLayer();
            gridMapLayer.Initialize(Map);
            Map.Children.Add(gridMapLayer);
            ContingencyToolsPanel.DataContext = configuration.ContingencyToolsState;
            // The position boxes start at 0°N 0°E; the location they give starts there too, so
            // "Go to position" never centres the map on no location.
            GoToPositionLocationControl.GeoLocation = new MapControl.Location();
            PortSearchControlGrid.DataContext = new PortsDataManager();
            _contingencyToolsManager = new ContingencyToolsManager(Map, this);

            // The fleet: the panel's tree selects a vessel through the controller, which shows
            // it on the map and in the vessel panel and layers.
            var fleetViewModel = (FleetViewModel)FleetPanel.DataContext;
            _fleetController = new FleetController(Map, fleetViewModel.SelectVesselCommand);
            fleetViewModel.FleetController = _fleetController;
            fleetViewModel.VesselSelected += vesselId => _fleetController.SelectVessel(vesselId);
            _fleetController.Initialize();

            var selectedVessel = nameof(FleetController.SelectedVesselViewModel);
            VesselInfoPanel.SetBinding(DataContextProperty, new Binding(selectedVessel) { Source = _fleetController });
            VesselInfoPanel.SetBinding(VisibilityProperty, new Binding(nameof(FleetController.IsVesselSelected))
            {
                Source = _fleetController,
                Converter = new BooleanToVisibilityConverter()
            });
            var vesselLayer = new VesselLayer();
            vesselLayer.SetBinding(DataContextProperty, new Binding(selectedVessel) { Source = _fleetController });
            Map.Children.Add(vesselLayer);
            var routesLayer = new RoutesMapLayer();
            var routes = new MultiBinding { Converter = new RouteCombineMultiConverter() };
            routes.Bindings.Add(new Binding(selectedVessel + ".VesselRoutesSubViewModel.Routes") { Source = _fleetController });
            routes.Bindings.Add(new Binding(selectedVessel + ".VesselRoutesSubViewModel.EditedRoutes") { Source = _fleetController });
            routes.Bindings.Add(new Binding(selectedVessel + ".VesselOrderingSubViewModel.RoutesViewModel.RoutesForLicensingBase") { Source = _fleetController });
            routesLayer.SetBinding(RoutesMapLayer.RoutesProperty, routes);
            Map.Children.Add(routesLayer);
            var aisLayer = new AisMapLayer();
            aisLayer.SetBinding(AisMapLayer.AisDataProperty, new Binding(selectedVessel + ".VesselModel.VesselReportsSubModel.AisData") { Source = _fleetController });
            Map.Children.Add(aisLayer);
            var opAreaLayer = new OpAreaMapLayer();
            opAreaLayer.SetBinding(DataContextProperty, new Binding(selectedVessel + ".VesselOpAreaSubViewModel") { Source = _fleetController });
            Map.Children.Add(opAreaLayer);
            var weatherOpAreaLayer = new WeatherOpAreaMapLayer();
            weatherOpAreaLayer.SetBinding(DataContextProperty, new Binding(selectedVessel + ".VesselWeatherOpAreaSubViewModel") { Source = _fleetController });
            Map.Children.Add(weatherOpAreaLayer);
            var orderingSelectionLayer = new OrderingSelectionMapLayer();
            orderingSelectionLayer.SetBinding(DataContextProperty, new Binding(selectedVessel + ".VesselOrderingSubViewModel") { Source = _fleetController });
            Map.Children.Add(orderingSelectionLayer);

            // The top menu: log out returns to a new login page; the extra functions bring their
            // finds into view, and the track that the gap inspection fills is drawn on the map.
            MainPanel.LogOutCommand = new DelegateCommand(parameter =>
            {
                AuthenticationManager.Instance.Logout();
                NavigationService?.Navigate(new LoginPage());
            });
            MainPanel.FleetController = _fleetController;
            var extraFeatures = (ExtraFeaturesViewModel)MainPanel.ExtraPanelProp.DataContext;
            extraFeatures.ShowLocationRectCommand = new DelegateCommand(parameter =>
            {
                if (parameter is MapControl.LocationRect rect)
                    Map.ZoomToBounds(rect, 0.2, 13);
            });
            var editableTrackLayer = new EditableTrackLayer();
            editableTrackLayer.SetBinding(EditableTrackLayer.TrackProperty, new Binding("ActiveExtraFunction.ActiveTrack") { Source = extraFeatures });
            Map.Children.Add(editableTrackLayer);

            MapModeListPanel.DataContext = configuration;
            ContingencyMenuPanel.DataContext = configuration.ContingencyToolsState;
            SettingsMenuPanel.DataContext = configuration.SettingsToolsState;
            AisOverviewCountsTextBlock.DataContext = _aisOverviewController;
            MapLegend.DataContext = configuration;
            NewsPanel.DataContext = configuration.CurrentNews;

            _notificationManager = new NotificationManager();
            NotificationsShortInfoControl.DataContext = new NotificationShortInfoViewModel(_notificationManager);
            NotificationsFullInfoControl.DataContext = new NotificationsFullInfoViewModel(_notificationManager,
                new DelegateCommand(parameter => configuration.SettingsToolsState.IsShowNotificationsPanel = false));
            BindVisibility(NotificationsFullInfoControl, nameof(SettingsToolsState.IsShowNotificationsPanel));

            // The customer's logo and the version; offline, the NavBox status follows the transport.
            ApplicationLogoPanel.DataContext = new ApplicationLogoViewModel();
            if (configuration.Mode == ApplicationWorkingMode.Offline)
            {
                TransportStatusTextBlock.DataContext = OfflineTransportManager.Instance.CurrentTransport;
                TransportStatusTextBlock.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Shows the element while the settings' switch of that name is on.
        /// </summary>
        private static void BindVisibility(FrameworkElement element, string settingsToolsStateSwitch)
        {
            element.SetBinding(VisibilityProperty, new Binding(settingsToolsStateSwitch)
            {
                Source = CurrentConfiguration.Instance.SettingsToolsState,
                Converter = new BooleanToVisibilityConverter()
            });
        }
    }
}
