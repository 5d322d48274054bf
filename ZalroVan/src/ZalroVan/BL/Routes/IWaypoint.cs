using System;
using MapControl;

namespace ZalroVan.BL.Routes
{
    /// <summary>
    /// A named position on a route.
    /// </summary>
    public interface IWaypoint
    {
        /// <summary>
        /// Gets WaypointName of the Waypoint.
        /// </summary>
        /// <value>
        /// 	<for>Waypoint</for>
        /// </value>
        String Name { get; }

        /// <summary>
        /// Gets geographical position of the Waypoint.
        /// </summary>
        /// <value>
        /// 	<for>Waypoint</for>
        /// </value>
        Location Position { get; }
        
        /// <summary>
        /// Per waypoint flag choosing a great circle rather than another track type.
        /// </summary>
        bool IsGreatCircle { get; }
    }
}
