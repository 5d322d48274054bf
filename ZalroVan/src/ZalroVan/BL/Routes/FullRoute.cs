/*
 * Wraps a portal service route as an IRoute. Name and the two dates read from and write to the
 * wrapped object. The route type is kept only in this wrapper. Waypoints are wrapped in new
 * Waypoint objects on every read.
 */
using System;
using System.Collections.ObjectModel;
using ZalroVan.PortalService;

namespace ZalroVan.BL.Routes
{
    class FullRoute : IRoute
    {
        #region Fields
        private readonly Route _route;
        private RouteType _routeType = RouteType.None;
        #endregion Fields

        #region .ctors

        public FullRoute(Route route)
        {
            _route = route;
            // The check comes after assignment but before any use, so every member can dereference
            // _route without a null check.
            if (_route == null)
            {
                throw new Exception("Route pointer is null");
            }
        }

        #endregion .ctors

        #region HasOnlyBaseData

        public int ID => _route.ID;

        public RouteType RouteType
        {
            set
            {
                // Stored only here. It is never written back to the service route.
                if (!object.Equals(_routeType, value))
                {
                    _routeType = value;
                }
            }
            get { return _routeType; }
        }

        /// <summary>
        /// A route without a waypoint array carries only summary data, such as name, dates and
        /// length.
        /// </summary>
        public bool HasOnlyBaseData => _route.Waypoints == null;

        public double Length => _route.Length;

        public DateTime UpdatedOn
        {
            get { return _route.UpdatedOn; }
            set { _route.UpdatedOn = value; }
        }

        public DateTime CreatedOn
        {
            set { _route.CreatedOn = value; }
            get { return _route.CreatedOn; }
        }

        public string Name
        {
            get { return _route.Name; }
            set { _route.Name = value; }
        }

        /// <summary>
        /// Gives 0 when the waypoint array is absent, matching the empty collection that Waypoints
        /// returns.
        /// </summary>
        public int WaypointCount => _route?.Waypoints != null ? _route.Waypoints.Length : 0;

        public ObservableCollection<IWaypoint> Waypoints
        {
            get
            {
                // A new collection is built on each get, so changes to it do not reach the service
                // route. Callers that index repeatedly should read it once.
                var waypoints = new ObservableCollection<IWaypoint>();
                if (_route.Waypoints != null)
                {
                    foreach (var waypoint in _route.Waypoints)
                    {
                        waypoints.Add(new Waypoint(waypoint));
                    }
                }
                return waypoints;
            }
        }

        #endregion HasOnlyBaseData
    }
}
