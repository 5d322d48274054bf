/*
 * Decodes a non-grid weather payload as UTF-8 JSON into tropical storm data once, in the
 * constructor, then lets the data copy each storm's name into its forecast points.
 */
using System.Text;
using ZalroVan.Auxiliary;
using Newtonsoft.Json;

namespace ZalroVan.BL.Weather
{
    public class TropicalCyclonesModel
    {
        private WeatherNonGridData _data;
        private TropicalStormsData _cyclones;

        public TropicalStormsData TropicalCyclones => _cyclones;

        public TropicalCyclonesModel(WeatherNonGridData nonGridData)
        {
            _data = nonGridData;
            Initialize();
        }

        private void Initialize()
        {
            var rawData = _data.GetRawData();
            // A null or empty payload leaves TropicalCyclones null.
            if (rawData == null || rawData.Length == 0)
            {
                return;
            }

            var converted = Encoding.UTF8.GetString(rawData);
            _cyclones = JsonConvert.DeserializeObject<TropicalStormsData>(converted);

            _cyclones.UpdateValues();
        }
    }
}
