using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZalroVan.BL.Weather;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Tests.Online;

namespace ZalroVan.Tests.Weather
{
    /// <summary>
    /// The weather of the back end through the program's transport: the gridded overlay's data,
    /// the tropical cyclones and the vessel's weather package subscription.
    /// </summary>
    [Collection(OnlineCollection.Name)]
    public class WeatherTransportTests
    {
        private const int Borealis = 102;

        /// <summary>
        /// The grid parts hold System.Windows sizes, which do not load in this test host, so the
        /// decoded grid is sampled here as WeatherDataGridPartBase does: rows from the south,
        /// GridWidth nodes a row.
        /// </summary>
        [Fact]
        public void TemperatureGridIsReadAndSampledAtAPosition()
        {
            var transport = OnlineSession.SignedIn();
            var info = transport.GetAvailableWeatherDataInfo().Single(e => e.ElementType == (int)WeatherElementType.Temperature);
            var time = info.AvailableForecastDates[1].Value;

            var element = transport.GetGriddedWeatherData(WeatherElementType.Temperature, new[] { time }).Single();

            // The world in two hemispheres, the grid's two parts, one degree between nodes.
            Assert.Equal(new double?[] { -180, 0 }, element.Data.Select(d => d.Region.West).OrderBy(w => w));
            var east = element.Data.Single(d => d.Region.West == 0 && d.ForecastTime == time);
            Assert.Equal(new double?[] { -90, 90, 180 }, new[] { east.Region.South, east.Region.North, east.Region.East });
            var values = WeatherDataConverter.ConvertData(east.Data);
            Assert.Equal(181 * 181, values.Length);
            // 45° N 10° E: colder than at the equator, warmer than at 60° N.
            Assert.InRange(values[135 * 181 + 10], values[150 * 181 + 10], values[90 * 181 + 10]);
        }

        /// <summary>
        /// The cyclones come as JSON in the non-gridded element; each storm's past track is read
        /// in time order and its forecast positions carry its name.
        /// </summary>
        [Fact]
        public void CycloneTrackIsParsed()
        {
            var element = OnlineSession.SignedIn().GetNonGriddedWeatherData(WeatherElementType.Cyclones, null).Single();
            Assert.Equal((int)WeatherElementType.Cyclones, element.ElementType);

            var cyclones = new TropicalCyclonesModel(new WeatherNonGridData(new NonGridWeatherDataInformation { Data = element.Data.Single().Data })).TropicalCyclones;

            var storm = cyclones.Storms.First();
            var track = storm.TrackInfo.TrackInfos;
            Assert.Equal(4, track.Length);
            Assert.Equal(track.OrderBy(i => i.ValidTime), track);
            Assert.All(storm.ForecastInfo.ForecastInfos, f => Assert.Equal(storm.Name, f.CycloneName));
        }

        /// <summary>
        /// The weather tab's area widths are twice the ranges: a loaded range whose width is set to
        /// zero becomes zero too.
        /// </summary>
        [Fact]
        public void AreaWidthSetToZeroClearsTheLoadedRange()
        {
            var info = new WeatherSubscriptionInfoViewModel { DynamicHighRangeNm = 50, DynamicLowRangeNm = 250 };

            info.DynamicHighAreaWidth = 0;
            info.DynamicLowAreaWidth = 0;

            Assert.Equal(new double?[] { 0, 0 }, new[] { info.DynamicHighRangeNm, info.DynamicLowRangeNm });
        }

        /// <summary>
        /// The weather tab ticks the parameters whose codes the subscription names, and saves the
        /// codes of those ticked, with the high-resolution square inside the low-resolution one.
        /// </summary>
        [Fact]
        public void WeatherPackageSubscriptionIsSavedByCodesAndReadBack()
        {
            var transport = OnlineSession.SignedIn();
            var stored = transport.GetVesselWeatherSubscription(Borealis);
            var codes = stored.AllPossibleWeatherParameters.Select(p => p.Code).ToList();
            Assert.All(stored.ChosenWeatherParametersNames, code => Assert.Contains(code, codes));

            var info = new WeatherSubscriptionInfoViewModel
            {
                DynamicHighRangeNm = 50, DynamicLowRangeNm = 250, StaticArea = "1202;1203", StaticResolution = "High",
                SubscriptionFrequencyHours = 48, ForecastPeriodDates = 3, ChosenWeatherParametersNames = new List<string> { codes.Last() },
                IsActive = true, IsDynamicWeatherSubscriptionActive = true, IsStaticWeatherSubscriptionActive = true
            };
            try
            {
                Assert.True(transport.SetVesselWeatherSubscription(Borealis, info));
                var read = transport.GetVesselWeatherSubscription(Borealis);
                Assert.Equal(new[] { codes.Last() }, read.ChosenWeatherParametersNames);
                Assert.Equal(new object[] { 100.0, 500.0, "1202;1203", 48 }, new object[] { read.DynamicHighAreaWidth, read.DynamicLowAreaWidth, read.StaticArea, read.SubscriptionFrequencyHours });
            }
            finally
            {
                transport.SetVesselWeatherSubscription(Borealis, stored);
            }
        }
    }
}
