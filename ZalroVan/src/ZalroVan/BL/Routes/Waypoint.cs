/*
 * Exposes a service route waypoint through IWaypoint, reading name, position and leg type straight
 * from it. Each setter compares with the stored value first and raises PropertyChanged only on a
 * real change, so repeated identical writes stay silent.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using static ZalroVan.PortalService.Route;
using System;
using MapControl;

namespace ZalroVan.BL.Routes
{
    /// <summary>
    /// Wraps a service waypoint. Every setter writes straight into that wrapped object.
    /// </summary>
    class Waypoint : IWaypoint
    {
        readonly ZalroVan.PortalService.Route.Waypoint _waypoint;

        public Waypoint(ZalroVan.PortalService.Route.Waypoint waypoint)
        {
            _waypoint = waypoint;
            // Throws for a null waypoint, so every getter can rely on _waypoint being set.
            if (_waypoint == null)
                throw new Exception("Waypoint pointer is null");
        }

        public string Name
        {
            get
            { 
                return _waypoint.Name;
            }
            set
            {
                // String inequality compares by value, so writing the same name raises nothing,
                // while null to empty counts as a change.
                if (_waypoint.Name != value)
                {
                    _waypoint.Name = value;
                    RaisePropertyChanged();
                }
            }
        }

        public Location Position
        { 
            get
            { 
                // The coordinates are copied into a new Location on each read, so changing the
                // returned object does not move the waypoint.
                return new Location(_waypoint.Latitude, _waypoint.Longitude);
            }
            set
            {
                // Moves of 1e-7 degrees or less in both coordinates are ignored and not notified.
                if (Math.Abs(_waypoint.Latitude - value.Latitude) > 0.0000001 ||
                    Math.Abs(_waypoint.Longitude - value.Longitude) > 0.0000001)
                {
                    _waypoint.Latitude = value.Latitude;
                    _waypoint.Longitude = value.Longitude;
                    // One notification, named Position, covers both coordinates.
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsGreatCircle
        {
            get
            {
                return _waypoint.GreatCircle;
            }
            set
            {
                if (_waypoint.GreatCircle != value)
                {
                    _waypoint.GreatCircle = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, for example IsGreatCircle from
        /// that setter.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
