/*
 * Describes a stored route: id, name, length in nautical miles, and creation and update times,
 * mapped from camelCase JSON. LengthInMeters derives a metric length for callers that need meters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class RouteMetaInfoViewModel
    {
        #region Convenience properties

        public double LengthInMeters
        {
            // A null Length counts as 0. Otherwise the nautical miles are multiplied by 1852, so a
            // length of 2.5 gives 4630 meters.
            get { return Length.GetValueOrDefault() * _metersInNM; }
        }

        #endregion

        public RouteMetaInfoViewModel()
        {
        }

        public RouteMetaInfoViewModel(int? id = default(int?), string name = null, double? length = default(double?), DateTime? createdOn = default(DateTime?), DateTime? updatedOn = default(DateTime?))
        {
            Id = id;
            Name = name;
            Length = length;
            CreatedOn = createdOn;
            UpdatedOn = updatedOn;
        }

        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "length")]
        public double? Length { get; set; }

        [JsonProperty(PropertyName = "createdOn")]
        public DateTime? CreatedOn { get; set; }

        [JsonProperty(PropertyName = "updatedOn")]
        public DateTime? UpdatedOn { get; set; }

        #region Helper fields

        /// <summary>
        /// The international nautical mile is defined as exactly 1852 meters.
        /// </summary>
        private static readonly double _metersInNM = 1852;

        #endregion
    }
}
