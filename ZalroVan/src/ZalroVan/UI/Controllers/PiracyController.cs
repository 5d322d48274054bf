/*
 * Adds a piracy layer to the map at a fixed z-order and binds its visibility to the configured
 * piracy switch. It also reacts to changes in the piracy state. Turning the switch on requests
 * incident data only when none is loaded yet, and any other state change redraws the layer. The
 * constructor replays the switch event once, so a saved state takes effect at start-up.
 */
namespace ZalroVan.UI.Controllers
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using global::ZalroVan.Configurations;

    using global::ZalroVan.UI.Layers;

    using global::MapControl;
    using global::ZalroVan.BL;
    using global::ZalroVan.UI.Converters;

    /// <summary>
    /// Controls piracy info on the map
    /// </summary>
    internal class PiracyController
    {
        /// <summary>
        /// The z-order of the piracy layer
        /// </summary>
        private const int PiracyLayerPriority = 3;

        private readonly PiracyMapLayer _piracyLayer = new PiracyMapLayer();
        private readonly PiracyDataLoader _dataLoader = new PiracyDataLoader();

        public PiracyController(Map map)
        {
            this.Map = map;

            // Z index 3 draws this layer above map children with lower indexes, such as the
            // weather layer at 2.
            Panel.SetZIndex(this._piracyLayer, PiracyLayerPriority);

            this.Map.Children.Add(this._piracyLayer);
            WeakEventManager<PiracyState, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.PiracyState, "PropertyChanged", this.OnPiracyStateChanged);
            var vb = new Binding("IsPiracySwitchedOn")
            {
                Source = CurrentConfiguration.Instance.PiracyState,
                Converter = new BooleanExtToVisibilityConverter()
            };
            _piracyLayer.SetBinding(Panel.VisibilityProperty, vb);
            // The layer is initialized after it is added and bound, so it starts with the map and
            // the visibility binding in place.
            _piracyLayer.Initialize(Map);
            // update saved environment
            this.OnPiracyStateChanged(null, new System.ComponentModel.PropertyChangedEventArgs("IsPiracySwitchedOn"));
        }

        private void OnPiracyStateChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (string.CompareOrdinal("IsPiracySwitchedOn", e.PropertyName) == 0)
            {
                PiracyState piracyState = CurrentConfiguration.Instance.PiracyState;
                // A null switch counts as on, so an unset state still loads data. Data that is
                // already loaded is not fetched again.
                if (piracyState.IsPiracySwitchedOn.GetValueOrDefault(true) && piracyState.PiracyIncidentsData == null)
                {
                    this._dataLoader.UpdatePiracyData();
                }
            }
            else
            {
                // Any property name other than the switch, a null name included, redraws the layer
                // from the current state.
                _piracyLayer.Redraw();
            }

        }

        /// <summary>
        /// Gets the map.
        /// </summary>
        private Map Map { get; set; }
    }
}
