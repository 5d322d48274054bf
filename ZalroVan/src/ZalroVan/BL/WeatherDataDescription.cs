/*
 * Holds metadata about weather layers: each layer has an id, a description, an analysis time and a
 * list of available times. The description object keys these layer infos by string in a
 * dictionary.
 */
using System;
using System.Collections.Generic;

namespace ZalroVan.BL
{
    public class WeatherLayerInfo
    {
        public WeatherLayerInfo(string id, string description, DateTime analisysTime, int availableTimeCapacity = 0)
        {
            Id = id;
            Description = description;
            AnalisysTime = analisysTime;
            // The capacity only presizes the list, which starts empty; with the default of 0 the
            // list grows as times are added.
            AvailableTime = new List<DateTime>(availableTimeCapacity);
        }

        public string Id { get; private set; }

        public string Description { get; private set; }

        public DateTime AnalisysTime { get; private set; }

        public List<DateTime> AvailableTime { get; private set; }
    }

    public class WeatherDataDescription
    {
        public WeatherDataDescription()
        {
            // Created here so LayerInfos is never null, and the private setter means callers add
            // entries instead of replacing the dictionary.
            LayerInfos = new Dictionary<string, WeatherLayerInfo>();
        }

        public Dictionary<string, WeatherLayerInfo> LayerInfos { get; private set; }
    }
}
