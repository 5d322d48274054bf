using Microsoft.Rest;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace NavBoxApi.Models
{
    /// <summary>
    /// This class contains tracking information for an item, e.g. postion and speed.
    /// </summary>
    public partial class NavBoxPortalServiceTrackPoint
    {
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceTrackPoint
        /// class.
        /// </summary>
        public NavBoxPortalServiceTrackPoint()
        {
            // Only CustomInit runs here, so every track value stays null until set.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceTrackPoint
        /// class.
        /// </summary>
        public NavBoxPortalServiceTrackPoint(double? course = default(double?), bool? isDummy = default(bool?), double? latitude = default(double?), double? longitude = default(double?), double? speed = default(double?), System.DateTime? timestamp = default(System.DateTime?))
        {
            Course = course;
            // IsDummy marks a point not read from a real position report; its position, speed and
            // course may not reflect an actual fix.
            IsDummy = isDummy;
            // Latitude and longitude are nullable doubles, so 0 is a real position on the equator
            // or prime meridian, and only null means missing.
            Latitude = latitude;
            Longitude = longitude;
            Speed = speed;
            // Timestamp records when the point was fetched, so points should be ordered by it
            // rather than by list position.
            Timestamp = timestamp;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets or sets provides information about the Course of the tracked item.
        /// </summary>
        [JsonProperty(PropertyName = "Course")]
        public double? Course { get; set; }

        /// <summary>
        /// Gets or sets provides information about whether the track point is a dummy
        /// track point. Dummy track points are generated e.g. in emails, faxes
        /// and other types of items that can be wrapped in a e-mail and sent
        /// with UserVessel without having a position report, or where the selected
        /// tracking points cannot be read directly from the sent items.
        /// </summary>
        [JsonProperty(PropertyName = "IsDummy")]
        public bool? IsDummy { get; set; }

        /// <summary>
        /// Gets or sets provides information about the tracked items latitude.
        /// </summary>
        [JsonProperty(PropertyName = "Latitude")]
        public double? Latitude { get; set; }

        /// <summary>
        /// Gets or sets provides information about the tracked items longitude.
        /// </summary>
        [JsonProperty(PropertyName = "Longitude")]
        public double? Longitude { get; set; }

        /// <summary>
        /// Gets or sets provides information about the Speed of the tracked item.
        /// </summary>
        [JsonProperty(PropertyName = "Speed")]
        public double? Speed { get; set; }

        /// <summary>
        /// Gets or sets the timestamp for when this track point was fetched.
        /// </summary>
        [JsonProperty(PropertyName = "Timestamp")]
        public System.DateTime? Timestamp { get; set; }

    }
}
