/*
 * Lets callers read a weather value at a map location without knowing its source; the grid variant
 * forwards the lookup to its WeatherDataGrid and yields null when built without one.
 */
using MapControl;
using ZalroVan.BL.Weather;

namespace ZalroVan.UI.Models.Weather
{
    public abstract class WeatherViewModel
    {
        public abstract object GetValue(Location location);
    }

    class GridWeatherViewModel : WeatherViewModel
    {
        private WeatherDataGrid _dataGrid = null;

        public GridWeatherViewModel(WeatherDataGrid gridData)
        {
            _dataGrid = gridData;
        }

        public override object GetValue(Location location)
        {
            if (_dataGrid == null)
            {
                return null;
            }
            return _dataGrid.GetValue(location);
        }
    }
}
