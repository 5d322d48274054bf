/*
 * Serializes an IRoute into a Telrovel Route Format JSON document in memory.
 * SerializeRouteToStream writes the JSON, and SerializeRouteToArray turns that stream into a byte
 * array.
 */
using System.IO;
using Newtonsoft.Json;

namespace ZalroVan.BL.Routes
{
    /// <summary>
    /// Writes a route as a Telrovel Route Format JSON file holding one route.
    /// </summary>
    class RouteTelrovelWriter
    {
        #region Constants
        /// <summary>
        /// Every waypoint receives these same deviation and turn-radius values.
        /// </summary>
        private const double DefaultPortDeviation = 0.1;
        private const double DefaultStarboardDeviation = 0.1;
        private const double DefaultTurnRadius = 0.2;
        #endregion

  
        /// <summary>
        /// Converts route to route json file.
        /// </summary>
        /// <param name="route">Full route for serialization</param>
        /// <returns>Memory stream holding the json file for requested route.</returns>
        public static MemoryStream SerializeRouteToStream(IRoute route)
        {
            if (route == null)
            {
                return null;
            }
            // Not wrapped in using, because it is returned to the caller.
            var routeJsonFileStream = new MemoryStream();
            // Disposing the writer flushes the JSON into the memory stream and also closes it.
            // ToArray still works on a closed MemoryStream, and SerializeRouteToArray relies on
            // that.
            using (TextWriter textWriter = new StreamWriter(routeJsonFileStream))
            {
                JsonWriter jsonFileWriter = new JsonTextWriter(textWriter);
                jsonFileWriter.Formatting = Formatting.Indented;
                // Root object: format name, version 1.0, then a routes array holding exactly one
                // route object, which has a name and a waypoints array.
                jsonFileWriter.WriteStartObject();
                jsonFileWriter.WritePropertyName("format_name");
                jsonFileWriter.WriteValue("Telrovel Route Format");
                jsonFileWriter.WritePropertyName("format_version");
                jsonFileWriter.WriteValue(1.0);
                jsonFileWriter.WritePropertyName("routes");
                jsonFileWriter.WriteStartArray();
                jsonFileWriter.WriteStartObject();
                jsonFileWriter.WritePropertyName("route_name");
                jsonFileWriter.WriteValue(route.Name);
                jsonFileWriter.WritePropertyName("waypoints");
                jsonFileWriter.WriteStartArray();
                // Read once, because an implementation such as FullRoute builds a new collection
                // on every get. The loop is bounded by WaypointCount.
                var waypoints = route.Waypoints;
                for (var i = 0; i < route.WaypointCount; ++i)
                {
                    var waypoint = waypoints[i];
                    jsonFileWriter.WriteStartObject();
                    jsonFileWriter.WritePropertyName("latitude");
                    jsonFileWriter.WriteValue(waypoint.Position.Latitude);
                    jsonFileWriter.WritePropertyName("longitude");
                    jsonFileWriter.WriteValue(waypoint.Position.Longitude);
                    jsonFileWriter.WritePropertyName("name");
                    // A null or whitespace-only name is written as an empty string, so the field
                    // is always a string.
                    jsonFileWriter.WriteValue(string.IsNullOrWhiteSpace(waypoint.Name) ? string.Empty : waypoint.Name);
                    jsonFileWriter.WritePropertyName("port_deviation");
                    jsonFileWriter.WriteValue(DefaultPortDeviation);
                    jsonFileWriter.WritePropertyName("radius_of_turn");
                    jsonFileWriter.WriteValue(DefaultTurnRadius);
                    jsonFileWriter.WritePropertyName("rhumbline");
                    // A waypoint is written as rhumbline exactly when it is not great circle.
                    jsonFileWriter.WriteValue(!waypoint.IsGreatCircle);
                    jsonFileWriter.WritePropertyName("starboard_deviation");
                    jsonFileWriter.WriteValue(DefaultStarboardDeviation);
                    jsonFileWriter.WriteEndObject();
                }
                // Closes in the reverse order of opening: the waypoints array, the route object,
                // the routes array and the root object.
                jsonFileWriter.WriteEndArray();
                jsonFileWriter.WriteEndObject();
                jsonFileWriter.WriteEndArray();
                jsonFileWriter.WriteEndObject();
            }

            return routeJsonFileStream;
        }

        /// <summary>
        /// Returns null for a null route, otherwise the JSON as UTF-8 bytes without a byte order
        /// mark, which is StreamWriter's default.
        /// </summary>
        public static byte[] SerializeRouteToArray(IRoute route)
        {
            using (var memStream = SerializeRouteToStream(route))
            {
                return memStream?.ToArray();
            }
        }
    }
}
