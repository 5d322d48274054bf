using System;
using System.Collections.ObjectModel;

namespace ZalroVan.BL.Routes
{
    public interface IRoute
    {
        /// <summary>
        /// Gets Name of the Route.
        /// </summary>
        /// <value>
        /// 	<for>Route</for>
        /// </value>
        String Name { get; }

        /// <summary>
        /// Gets ID of the Route.
        /// </summary>
        /// <value>
        /// 	<for>Route</for>
        /// </value>
        Int32 ID { get; }

        /// <summary>
        /// Gets DateTime of the last update of the Route.
        /// </summary>
        /// <value>
        /// 	<for>Route</for>
        /// </value>
        DateTime UpdatedOn { get; }

        /// <summary>
        /// Gets DateTime of when the Route was created.
        /// </summary>
        /// <value>
        /// 	<for>Route</for>
        /// </value>
        DateTime CreatedOn { get; }

        /// <summary>
        /// Gets WaypointCount of the Route.
        /// </summary>
        /// <value>
        /// 	<for>Route</for>
        /// </value>
        int WaypointCount { get; }

        /// <summary>
        /// Gets collection of Waypoints in the Route.
        /// </summary>
        /// <value>
        /// 	<for>Route</for>
        /// </value>
        ObservableCollection<IWaypoint> Waypoints { get; }

        /// <summary>
        /// Gets the Length of Route.
        /// </summary>
        /// <value>
        /// 	<for>Route</for>
        /// </value>
        double Length { get; }
        
        /// <summary>
        /// Has only common data
        /// </summary>
        bool HasOnlyBaseData { get;}

        /// <summary>
        /// Settable, unlike every other route member.
        /// </summary>
        RouteType RouteType { get; set; }
        
    }
    
    /// <summary>
    /// Enumerator for route types.
    /// </summary>
    public enum RouteType
    {
        /// <summary>
        /// Values are 8 and 16, not 0 and 1, so a default RouteType of 0 matches neither member.
        /// </summary>
        None = 8,

        PassagePlanRoute = 16
    }
}
