/*
 * Shows one weather product as a map tile layer for one analysis time and one selected time. The
 * constructor sets the zoom range to 1–21 and stores the mode and both times. It then turns the
 * mode into a server layer name and passes that name and the two times to a StormServerTileSource.
 * The properties have private setters, so they can't be changed from outside once the layer is
 * built.
 */
using System;
using MapControl;
using Tortedex.FleetManager.Modules.Weather.Map;

namespace ZalroVan.UI.Layers
{
    public class WeatherLayer : TileLayer
    {
        public DateTime AnalysisTime { get; private set; }

        public DateTime SelectedTime { get; private set; }

        public WeatherMode Mode { get; private set; }

        /// <summary>
        /// Uses a new TileImageLoader; the other constructor accepts any ITileImageLoader.
        /// </summary>
        public WeatherLayer(WeatherMode mode, DateTime analysisTime, DateTime selectedTime)
            : this(mode, analysisTime, selectedTime, new TileImageLoader())
        {
        }

        public WeatherLayer(WeatherMode mode, DateTime analysisTime, DateTime selectedTime, ITileImageLoader tileImageLoader)
            : base(tileImageLoader)
        {
            this.MinZoomLevel = 1;
            this.MaxZoomLevel = 21;

            this.Mode = mode;

            this.AnalysisTime = analysisTime;
            this.SelectedTime = selectedTime;

            // Stays null for a mode value outside the three cases, such as (WeatherMode)3, so the
            // constructor returns without assigning a TileSource.
            string layer = null;
            switch (mode)
            {
                case WeatherMode.Pressure:
                    {
                        layer = "pressure_blue";
                        break;
                    }

                case WeatherMode.Waves:
                    {
                        layer = "hs_blue";
                        break;
                    }

                case WeatherMode.Wind:
                    {
                        layer = "wind_symbols_blue";
                        break;
                    }
            }

            if (string.IsNullOrWhiteSpace(layer))
            {
                return;
            }

            this.TileSource = new StormServerTileSource(layer, analysisTime, selectedTime);
        }

        public enum WeatherMode
        {
            Waves = 0,
            Pressure = 1,
            Wind = 2
        }
    }
}
