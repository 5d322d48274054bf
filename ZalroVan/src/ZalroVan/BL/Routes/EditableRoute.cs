/*
 * Holds a route being edited in the program: a name plus a BindingList of waypoints, exposed to
 * the rest of the program through IRoute. Each change to the list, including a property change on
 * a waypoint, recomputes every leg length and the total, then re-checks whether the route is
 * valid. A route built from another IRoute copies that route's waypoints and keeps its ID and
 * creation time. EditableWaypoint keeps its great-circle flag and a leg type index in step so the
 * UI can bind to either one.
 */
using MapControl;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.IO;

namespace ZalroVan.BL.Routes
{
    // Route, that was created in the windows program and not saved to the database.
    internal class EditableRoute : INotifyPropertyChanged, IRoute
    {
        private RouteType _routeType = RouteType.None;
        private string _name;
        private double _totalLength;
        private bool _isValid;
        private bool _isNameContainsInvalidCharacters;

        public EditableRoute(string name)
        {
            // Name is set while Waypoints is still null, so the validity check it triggers relies
            // on the null test in UpdateIsValidProperty.
            Name = name;
            RouteId = null;
            Waypoints = new BindingList<EditableWaypoint>();
            // BindingList raises ItemChanged when a waypoint raises PropertyChanged, so editing a
            // coordinate or leg type also lands here. RecalculateLength then writes LegLength,
            // which raises more ItemChanged events and re-enters this handler; the nesting ends
            // once a pass assigns values equal to those already stored.
            Waypoints.ListChanged += (sender, args) =>
            {
                RecalculateLength();
                UpdateIsValidProperty();
            };
            CreatedOn = DateTime.UtcNow;
            UpdateIsValidProperty();
        }

        public EditableRoute(IRoute route)
        {
            Name = route.Name;
            RouteId = route.ID;
            // Copies name, position and leg type. The new items are separate objects, so edits
            // never reach the source route.
            Waypoints = new BindingList<EditableWaypoint>(route.Waypoints.Select(w => new EditableWaypoint
            {
                Name = w.Name,
                Latitude = w.Position.Latitude,
                Longitude = w.Position.Longitude,
                IsGreatCircle = w.IsGreatCircle
            }).ToList());
            // The copied waypoints went in before this handler was attached, so the length is
            // computed explicitly on the next lines.
            Waypoints.ListChanged += (sender, args) => 
            { 
                RecalculateLength();
                UpdateIsValidProperty();
            };
            RecalculateLength();
            CreatedOn = route.CreatedOn;
            UpdateIsValidProperty();
        }

        public int? RouteId { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                if (string.CompareOrdinal(_name, value) != 0)
                {
                    _name = value;
                    RaisePropertyChanged();
                    UpdateIsValidProperty();
                }
            }
        }

        /// <summary>
        /// The setter stores the value but raises no PropertyChanged.
        /// </summary>
        public RouteType RouteType
        {
            get { return _routeType; }
            set
            {
                if (!Equals(_routeType, value))
                {
                    _routeType = value;
                }
            }
        }

        /// <summary>
        /// An unsaved route, whose RouteId is null, reports 0.
        /// </summary>
        public int ID 
        {
            get { return RouteId.GetValueOrDefault(0); } 
        }

        /// <summary>
        /// Each read returns the current UTC time.
        /// </summary>
        public DateTime UpdatedOn 
        { 
            get { return DateTime.UtcNow; } 
        }

        public DateTime CreatedOn { get; private set; }
        public int WaypointCount { get { return Waypoints.Count; } }
        public bool HasOnlyBaseData { get { return false; } }

        /// <summary>
        /// Any total of zero or less is recomputed on each read, so a route with one waypoint
        /// recomputes every time.
        /// </summary>
        public double Length
        {
            get
            {
                if (_totalLength <= 0)
                    RecalculateLength();

                return _totalLength;
            }
        }

        /// <summary>
        /// Each read builds a new collection over the same waypoint objects; adding to or removing
        /// from it leaves Waypoints unchanged.
        /// </summary>
        ObservableCollection<IWaypoint> IRoute.Waypoints { get { return new ObservableCollection<IWaypoint>(Waypoints); } }

        public double TotalLength
        {
            get { return _totalLength; }
            private set
            {
                if (Math.Abs(_totalLength - value) > double.Epsilon)
                {
                    _totalLength = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsNameContainsInvalidCharacters
        {
            get { return _isNameContainsInvalidCharacters; }
            set
            {
                if (_isNameContainsInvalidCharacters != value)
                {
                    _isNameContainsInvalidCharacters = value;
                    RaisePropertyChanged();
                }
            }
        }

        public BindingList<EditableWaypoint> Waypoints { get; private set; }

        /// <summary>
        /// Compares the name with ordinal comparison, then position and leg type waypoint by
        /// waypoint in order. Waypoint names are not compared.
        /// </summary>
        public bool IsEqual(IRoute route)
        {
            if (string.CompareOrdinal(Name, route.Name) != 0)
                return false;
            if (Waypoints.Count != route.Waypoints.Count)
                return false;
            for (var i = 0; i < Waypoints.Count; ++i)
            {
                if (!new Location(Waypoints[i].Latitude, Waypoints[i].Longitude).Equals(route.Waypoints[i].Position))
                    return false;
                if (Waypoints[i].IsGreatCircle != route.Waypoints[i].IsGreatCircle)
                    return false;
            }
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The first waypoint has no incoming leg, so its LegLength is null. Leg i uses the leg
        /// type of waypoint i−1: with A (great circle), B (rhumb) and C, leg A–B is great-circle
        /// and leg B–C is rhumb, and the total is their sum.
        /// </summary>
        private void RecalculateLength()
        {
            var totalLength = 0.0;
            if (Waypoints.Count > 0)
            {
                Waypoints[0].LegLength = null;
            }
            if (Waypoints.Count > 1)
            {
                for (var i = 1; i < Waypoints.Count; ++i)
                {
                    var l1 = Waypoints[i - 1];
                    var l2 = Waypoints[i];
                    var length = l1.IsGreatCircle
                        ? GeoTools.GetGreatCircleDistance(new Location(l1.Latitude, l1.Longitude), new Location(l2.Latitude, l2.Longitude))
                        : GeoTools.GetRhumbDistance(new Location(l1.Latitude, l1.Longitude), new Location(l2.Latitude, l2.Longitude));
                    l2.LegLength = length;
                    totalLength += length;
                }
            }
            TotalLength = totalLength;
        }

        /// <summary>
        /// The list combines the platform's invalid file-name characters with a few more, so a name
        /// such as "Leg:1" is flagged. The route is valid only with a non-blank name, no flagged
        /// character and at least one waypoint.
        /// </summary>
        private void UpdateIsValidProperty()
        {
            List<char> temp = new List<char>();
            temp.AddRange(Path.GetInvalidFileNameChars());
            temp.AddRange(new[] { ':', '*', '?', '\\', '/' });
            IsNameContainsInvalidCharacters = _name != null && _name.Any(temp.Contains);
            if (string.IsNullOrWhiteSpace(_name) || IsNameContainsInvalidCharacters || Waypoints == null || Waypoints.Count < 1)
            {
                IsValid = false;
            }
            else
            {
                IsValid = true;
            }
        }
    }

    // Waypoint, that was created in the windows program and not saved to any database.
    internal class EditableWaypoint : INotifyPropertyChanged, IWaypoint
    {
        /// <summary>
        /// Latitude and longitude count as changed only when they differ by more than
        /// double.Epsilon.
        /// </summary>
        private double _latitude;
        private double _longitude;
        private double? _legLength;
        private bool _isGreatCircle;
        private int _legTypeIndex;

        public event PropertyChangedEventHandler PropertyChanged;

        public double Latitude
        {
            get { return _latitude; }
            set 
            { 
                if (Math.Abs(_latitude - value) > double.Epsilon)
                {
                    _latitude = value;
                    RaisePropertyChanged();
                }
            }
        }

        public double Longitude
        {
            get { return _longitude; }
            set 
            {
                if (Math.Abs(_longitude - value) > double.Epsilon)
                {
                    _longitude = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Name { get; set; }

        /// <summary>
        /// Each read builds a new Location. The setter assigns latitude and then longitude, which
        /// raises two separate change notifications.
        /// </summary>
        public Location Position 
        {
            get { return new Location(Latitude, Longitude); }
            set
            {
                Latitude = value.Latitude;
                Longitude = value.Longitude;
            }
        }

        public bool IsGreatCircle
        {
            get { return _isGreatCircle; }
            set
            {
                if (_isGreatCircle != value)
                {
                    _isGreatCircle = value;
                    // This assignment calls the LegTypeIndex setter, which sets IsGreatCircle back
                    // to the same value; that setter then does nothing, so the mutual updates
                    // stop.
                    LegTypeIndex = _isGreatCircle ? 1 : 0;
                    RaisePropertyChanged();
                }
            }
        }

        public int LegTypeIndex
        {
            get { return _legTypeIndex; }
            set
            {
                if (_legTypeIndex != value)
                {
                    _legTypeIndex = value;
                    // Any nonzero index means great circle. Starting from index 0, setting the
                    // index to 2 turns IsGreatCircle on, and that setter writes the index back to
                    // 1. If the flag is already on, a value of 2 is kept.
                    IsGreatCircle = _legTypeIndex != 0;
                    RaisePropertyChanged();
                }
            }
        }

        public double? LegLength
        {
            get { return _legLength; }
            set
            {
                // With nullable values, a change between null and a number counts as a change and
                // raises the event.
                if (_legLength != value)
                {
                    _legLength = value;
                    RaisePropertyChanged();
                }
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
