/*
 * Keeps the map's base tile layer and the shared colour table in step with the configured map
 * mode. The constructor subscribes weakly to property changes on the configuration and
 * connection-status singletons, then applies the current mode once. Both handlers lead into
 * OnParametersChanged, which moves the work onto the map's dispatcher thread before
 * InvalidateTileLayers rebuilds the layers. Nautical mode also inserts an overlay layer, and each
 * rebuild first removes the first such overlay it finds, so switching modes repeatedly does not
 * pile overlays up.
 */
namespace ZalroVan.UI.Controllers
{
    using System.Windows;

    using global::MapControl;

    using global::ZalroVan.Configurations;

    using global::ZalroVan.UI.Layers;

    /// <summary>
    /// Controls map modes
    /// </summary>
    internal class MapModesController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapModesController" /> class.
        /// </summary>
        public MapModesController(Map map)
        {
            this.Map = map;

            // WeakEventManager keeps the long-lived singletons from holding this controller alive
            // through their PropertyChanged handlers.
            WeakEventManager<CurrentConfiguration, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance, "PropertyChanged", this.OnConfigurationModeChanged);
            WeakEventManager<ConnectionStatusesStorage, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(ConnectionStatusesStorage.Instance, "PropertyChanged", this.OnConnectionStatusChanged);

            // Applies the mode that is already configured, since no change event will be raised
            // for it.
            this.OnParametersChanged();
        }

        private Map Map { get; }

        private void OnConfigurationModeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a change of the mode triggers a rebuild; any other property name, including
            // ColorTable, returns early.
            if (propertyChangedEventArgs.PropertyName != "MapModeType")
            {
                return;
            }

            this.OnParametersChanged();
        }

        private void OnConnectionStatusChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Connection quality matters only in nautical mode, where it decides between the
            // ArcGIS base layer and the Bing road fallback.
            if (propertyChangedEventArgs.PropertyName == "IsEsriDataServerConnectionSlowOrAbsent"
                && CurrentConfiguration.Instance.MapModeType == MapModeType.Nautical)
            {
                this.OnParametersChanged();
            }
        }

        /// <summary>
        /// Changes the map.
        /// </summary>
        private void OnParametersChanged()
        {
            // Change events may arrive on a non-UI thread, but the tile layers belong to the map's
            // dispatcher. The work runs at once when already on that thread and is queued
            // asynchronously otherwise.
            if (this.Map.Dispatcher.CheckAccess())
            {
                this.InvalidateTileLayers();
                return;
            }

            this.Map.Dispatcher.BeginInvoke((System.Action)this.InvalidateTileLayers);
        }

        private void InvalidateTileLayers()
        {
            MapModeType mapModeType = CurrentConfiguration.Instance.MapModeType;

            // Only the first overlay found is removed. The loop breaks right after RemoveAt, so it
            // never walks indexes that have just shifted.
            for (int index = 0; index < this.Map.TileLayers.Count; index++)
            {
                if (this.Map.TileLayers[index] is NavionicsTileLayer)
                {
                    this.Map.TileLayers.RemoveAt(index);
                    break;
                }
            }

            // Each case sets the base layer and its colour table together. A mode not listed
            // leaves both unchanged, although the overlay has already been removed above.
            switch (mapModeType)
            {
                case MapModeType.LocalSimplified:
                    this.Map.TileLayer = new SimplifiedMapLayer();
                    CurrentConfiguration.Instance.ColorTable = new ColorTableForPoliticalMode();
                    break;

                case MapModeType.Aerial:
                    this.Map.TileLayer = new BingMapsTileLayer
                                   {
                                       Mode = BingMapsTileLayer.MapMode.Aerial
                                   };
                    CurrentConfiguration.Instance.ColorTable = new ColorTableForAerialMode();
                    break;

                case MapModeType.AerialWithLabels:
                    this.Map.TileLayer = new BingMapsTileLayer
                                   {
                                       Mode = BingMapsTileLayer.MapMode.AerialWithLabels
                                   };
                    CurrentConfiguration.Instance.ColorTable = new ColorTableForAerialMode();
                    break;

                case MapModeType.Political:
                    this.Map.TileLayer = new BingMapsTileLayer
                                   {
                                       Mode = BingMapsTileLayer.MapMode.Road
                                   };
                    CurrentConfiguration.Instance.ColorTable = new ColorTableForPoliticalMode();
                    break;

                case MapModeType.Nautical:
                    // When the data server connection is slow or absent, Bing road tiles with the
                    // political colour table are used instead of ArcGIS nautical tiles.
                    if (!ConnectionStatusesStorage.Instance.IsEsriDataServerConnectionSlowOrAbsent)
                    {
                        this.Map.TileLayer = new ArcgisMapTileLayer();
                        CurrentConfiguration.Instance.ColorTable = new ColorTableForNauticalMode();
                    }
                    else
                    {
                        this.Map.TileLayer = new BingMapsTileLayer
                                           {
                                               Mode = BingMapsTileLayer.MapMode.Road
                                           };
                        CurrentConfiguration.Instance.ColorTable = new ColorTableForPoliticalMode();
                    }

                    // Index 1 places the overlay directly after the first entry of TileLayers. The
                    // overlay is added whichever base layer was chosen above.
                    this.Map.TileLayers.Insert(1, new NavionicsTileLayer());
                    break;
            }
        }
    }
}
