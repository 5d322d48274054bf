namespace MapControl
{
    /// <summary>
    /// A Location that is edited point by point (user objects), with a check that a computed
    /// location is a real place on the globe.
    /// </summary>
    public class LocationEx : Location
    {
        public LocationEx(double latitude, double longitude) : base(latitude, longitude)
        {
        }

        public LocationEx(Location location) : base(location.Latitude, location.Longitude)
        {
        }

        /// <summary>
        /// True when the latitude lies within -90..90 and the longitude within -180..180 (neither
        /// is NaN or infinite).
        /// </summary>
        public static bool IsValid(Location location)
        {
            return location != null &&
                   -90 <= location.Latitude && location.Latitude <= 90 &&
                   -180 <= location.Longitude && location.Longitude <= 180;
        }
    }
}
