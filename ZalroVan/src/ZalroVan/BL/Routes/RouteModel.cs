using ZalroVan.Auxiliary;
using System;
using System.Runtime.CompilerServices;
using ZalroVan.UI.Converters;

namespace ZalroVan.BL.Routes
{
    // Class, that takes data from IRoute object and presents it to the outer world. RouteModel
    // updates this data by its own (partially or entirely) during the initialization and on
    // IRoute object changes and provides it as an public properties.
    // Used as a View Model class on the "My routes" and "Load Route from Excel" View.
    internal class RouteModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// MinValue is also what UpdateValues stores when there is no route, so it reads as "no
        /// update time".
        /// </summary>
        private System.DateTime _updatedOn = DateTime.MinValue;
        private double _routeLength;
        private string _routeLengthString;
        private bool _isRouteCanBeVisible;
        private bool _isCanBeUsedForOrdering;
        private bool _hasOnlyBaseData;
        private bool _isLoadingData;
        private IRoute _route;

        public RouteModel(IRoute route)
        {
            // Goes through the property so UpdateValues fills every derived value. A null route
            // leaves _route unchanged, so nothing is computed and all values keep their defaults
            // (false, 0, null, MinValue).
            Route = route;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region Public members

        // IRoute, used to fill in this model.
        public IRoute Route
        {
            get { return _route; }
            set
            {
                // Reference comparison: assigning the same instance again does not recompute
                // values, even if that route's data has changed.
                if (_route != value)
                {
                    _route = value;
                    UpdateValues();
                    RaisePropertyChanged();
                }
            }
        }

        // Whole lenth of route, adjusted to use, for example, in order computations.
        public double RouteLength
        {
            get { return _routeLength; }
            private set
            {
                // Changes of 0.1 or less are ignored and not notified. For example, 100.05 after
                // 100.0 keeps 100.0.
                if (Math.Abs(_routeLength - value) > 0.1)
                {
                    _routeLength = value;
                    RaisePropertyChanged();
                }
            }
        }

        // Whole lenth of route in an easy human readable form (considering changing its measurement
        // units and many of other factors).
        public string RouteLengthString
        {
            get { return _routeLengthString; }
            private set
            {
                // Ordinal comparison, so null to null counts as unchanged, but null to empty
                // string raises a notification.
                if (string.CompareOrdinal(_routeLengthString, value) != 0)
                {
                    _routeLengthString = value;
                    RaisePropertyChanged();
                }
            }
        }

        // Flag, that this route has complete data. This is especially aptual for Licensed
        // routes - those from the Cloud, where user can have routes in "trial period", so, he
        // will have incomplete route data until he aquire needed licesne.
        public bool HasOnlyBaseData
        {
            get { return _hasOnlyBaseData; }
            private set
            {
                if (_hasOnlyBaseData != value)
                {
                    _hasOnlyBaseData = value;
                    RaisePropertyChanged();
                }
            }
        }

        // Time of the most recent update of the underlying route in local time.
        public DateTime UpdatedOn
        {
            get { return _updatedOn; }
            private set
            {
                if (_updatedOn != value)
                {
                    _updatedOn = value;
                    RaisePropertyChanged();
                }
            }
        }

        // Flag, that underlying route has at least some data, that could be visible to user.
        public bool IsRouteCanBeVisible
        {
            get { return _isRouteCanBeVisible; }
            private set
            {
                if (_isRouteCanBeVisible != value)
                {
                    _isRouteCanBeVisible = value;
                    RaisePropertyChanged();
                }
            }
        }

        // Flag, that this route can have additional actions - such as calculating cost,
        // refreshing by order.
        public bool IsCanBeUsedForOrdering
        {
            get { return _isCanBeUsedForOrdering; }
            private set
            {
                if (_isCanBeUsedForOrdering != value)
                {
                    _isCanBeUsedForOrdering = value;
                    RaisePropertyChanged();
                }
            }
        }

        // Flag, that actual route data was not received yet.
        public bool IsLoadingData
        {
            get { return _isLoadingData; }
            private set
            {
                if (_isLoadingData != value)
                {
                    _isLoadingData = value;
                    RaisePropertyChanged();
                }
            }
        }

        // Method to start actual data loading from the server.
        public void LoadRouteFullData(Action<string> loadFailedAction = null, Action postLoadAction = null)
        {
            // Requires a non-null Route, because its ID and type are read here. The flag is set
            // before the request and cleared only at the end of the callback.
            IsLoadingData = true;
            RouteDataLoadManager.LoadRouteData(new RouteDataLoadInfo(Route.ID,
                Route.RouteType,
                r =>
                {
                    if (r != null)
                    {
                        // Assigned before postLoadAction so the action sees the recalculated
                        // values.
                        Route = r;
                        postLoadAction?.Invoke();
                    }
                    else
                    {
                        // Route is still the old one here. The message reads like "Failed to load
                        // route.(Name)", with no space before the name.
                        loadFailedAction?.Invoke("Failed to load route."
                                                 + (Route != null && !string.IsNullOrEmpty(Route.Name)
                                                     ? "(" + Route.Name + ")"
                                                     : string.Empty));
                    }
                    // Runs after either callback returns, on success and on failure.
                    IsLoadingData = false;
                }));
        }

        #endregion
        
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private void UpdateValues()
        {
            // A route is visible with a stored ID or at least one waypoint, so an unsaved route
            // with waypoints still counts.
            IsRouteCanBeVisible = Route != null && (Route.ID > 0 || Route.WaypointCount > 0);
            // To avoid issues when route has only base data it's length could be incorrect.
            // Also, some old routes has invalid length - they need to be corrected.
            RouteLength = ((Route != null) && (Route.HasOnlyBaseData || (Route.Length > 0)))
                ? Route.Length
                : RouteUtils.CalculateRouteLength(Route);
            // Must follow IsRouteCanBeVisible and RouteLength, since it reads both.
            RouteLengthString = IsRouteCanBeVisible
                ? (string)new DistanceConverter().Convert(RouteLength, null, null, null)
                : null;
            HasOnlyBaseData = Route != null && Route.HasOnlyBaseData;
            UpdatedOn = Route?.UpdatedOn ?? DateTime.MinValue;
            // Ordering needs full data and at least one waypoint. A trial route with base data
            // only never qualifies.
            IsCanBeUsedForOrdering = Route != null && !Route.HasOnlyBaseData && Route.WaypointCount > 0;
        }
    }
}
