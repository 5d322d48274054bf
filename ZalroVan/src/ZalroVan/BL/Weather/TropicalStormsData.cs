/*
 * JSON-bound types describing tropical storms, each with analysis, forecast and track point lists.
 * After deserialization, UpdateValues walks the storms and stamps every forecast point with its
 * storm's Name, so each point carries that name by itself.
 */
using System;
using Newtonsoft.Json;

namespace ZalroVan.BL.Weather
{
    public class TropicalStormsData
    {
        public DateTime DataUpdateTime { get; set; }
        public TropicalStorm[] Storms { get; set; }

        /// <summary>
        /// Does nothing when Storms is null or empty; otherwise it hands each storm to
        /// TropicalStorm.UpdateValues, which skips storms whose ForecastInfo is null.
        /// </summary>
        public void UpdateValues()
        {
            if (Storms == null || Storms.Length == 0)
            {
                return;
            }

            foreach (var c in Storms)
            {
                c.UpdateValues();
            }
        }
    }

    public class TropicalStorm
    {
        public string Id { get; set; }
        /// <summary>
        /// Under Newtonsoft's Required.AllowNull the property must be present in the JSON but may
        /// be null; a missing Name makes deserialization throw.
        /// </summary>
        [JsonProperty(Required = Required.AllowNull)]
        public string Name { get; set; }

        public string Type { get; set; }

        public DateTime IssueTime { get; set; }

        public TropicalStormAnalysisInfo AnalysisInfo { get; set; }

        public TropicalStormForecastInfo ForecastInfo { get; set; }

        public TropicalStormTrackInfo TrackInfo { get; set; }

        public void UpdateValues()
        {
            ForecastInfo?.UpdateValues(this);
        }
    }

    public class TropicalStormAnalysisInfo
    {
        public TropicalStormInfo[] AnalysisInfos { get; set; }
    }

    public class TropicalStormForecastInfo
    {
        public TropicalStormInfo[] ForecastInfos { get; set; }

        /// <summary>
        /// Copies the storm's Name into every forecast point. It does nothing when there are no
        /// forecast points or no storm.
        /// </summary>
        public void UpdateValues(TropicalStorm cycloneInfo)
        {
            if (ForecastInfos == null || ForecastInfos.Length == 0 || cycloneInfo == null)
            {
                return;
            }

            foreach (var i in ForecastInfos)
            {
                i.CycloneName = cycloneInfo.Name;
            }
        }
    }

    public class TropicalStormTrackInfo
    {
        public TropicalStormInfo[] TrackInfos { get; set; }
    }

    public class TropicalStormInfo : ICloneable
    {
        public string Class { get; set; }

        public DateTime ValidTime { get; set; }

        public TropicalStormPoint Position { get; set; }

        public double WindSpeed { get; set; }

        public double Pressure { get; set; }

        public double Gusts { get; set; }

        public TropicalStormWindArea GaleForceWindArea { get; set; }

        public TropicalStormWindArea StormForceWindArea { get; set; }

        public double Speed { get; set; }

        public double Heading { get; set; }

        /// <summary>
        /// Divides WindSpeed by _ratio and truncates toward zero: a WindSpeed of 100 gives about
        /// 51.44 and returns 51.
        /// </summary>
        public int ConvertedMaxWindSpeed => (int)(WindSpeed / _ratio);

        public string CycloneName { get; set; }

        private readonly double _ratio = 1.94384;

        /// <summary>
        /// Position is copied into a new point and must be non-null. The two wind areas are
        /// assigned by reference, so a change to one of them through the clone also shows in the
        /// original.
        /// </summary>
        public object Clone()
        {
            return new TropicalStormInfo()
            {
                Position = new TropicalStormPoint()
                {
                    Longitude = Position.Longitude,
                    Latitude = Position.Latitude
                },
                ValidTime = ValidTime,
                Speed = Speed,
                Pressure = Pressure,
                WindSpeed = WindSpeed,
                Gusts = Gusts,
                Heading = Heading,
                Class = Class,
                GaleForceWindArea = GaleForceWindArea,
                StormForceWindArea = StormForceWindArea,
                CycloneName = CycloneName
            };
        }
    }

    public class TropicalStormPoint
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class TropicalStormWindArea
    {
        public string Quadrant1 { get; set; }

        public string Quadrant2 { get; set; }

        public string Quadrant3 { get; set; }

        public string Quadrant4 { get; set; }
    }
}
