/*
 * A map track point whose property setters raise PropertyChanged only when the stored value
 * actually changes. This lets a BindingList that holds these points report ListChanged for each
 * real edit. Position is not stored separately; it is built from, and written to, Latitude and
 * Longitude.
 */
using MapControl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalroVan.BL
{
    internal class EditableTrackPoint : INotifyPropertyChanged
    {
        #region properties

        private double _latitude;

        public double Latitude
        {
            get { return this._latitude; }
            set
            {
                // Any difference larger than double.Epsilon counts as a change, so nearly every
                // different value is stored. Because comparisons with NaN are false, assigning NaN
                // is ignored.
                if (double.Epsilon < Math.Abs(this._latitude - value))
                {
                    this._latitude = value;
                    RaisePropertyChanged();
                }
            }
        }

        private double _longitude;

        public double Longitude
        {
            get { return this._longitude; }
            set
            {
                if (double.Epsilon < Math.Abs(this._longitude - value))
                {
                    this._longitude = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The getter builds a new Location on every call. The setter assigns Latitude and then
        /// Longitude, so one assignment can raise two notifications, and each one reaches the
        /// owning list.
        /// </summary>
        public Location Position
        {
            get { return new Location(this.Latitude, this.Longitude); }
            set
            {
                this.Latitude = value.Latitude;
                this.Longitude = value.Longitude;
            }
        }

        private DateTime _timeStamp;

        public DateTime TimeStamp
        {
            get { return this._timeStamp; }
            set
            {
                // DateTime equality compares ticks, so setting the same instant again does not
                // raise a notification.
                if (this._timeStamp != value)
                {
                    this._timeStamp = value;
                    RaisePropertyChanged();
                }
            }
        }

        private bool _isNextLegEditable;

        /// <summary>
        /// Marks that the leg from this point to the next may be edited; EditableTrack uses it to
        /// find where an editable curve starts.
        /// </summary>
        public bool IsNextLegEditable
        {
            get { return this._isNextLegEditable; }
            set
            {
                if (value != _isNextLegEditable)
                {
                    _isNextLegEditable = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        private bool _isNextLegInvalid;

        /// <summary>
        /// Marks that the leg from this point to the next is longer than the allowed span.
        /// </summary>
        public bool IsNextLegInvalid
        {
            get { return this._isNextLegInvalid; }
            set
            {
                if (value != _isNextLegInvalid)
                {
                    _isNextLegInvalid = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        private bool _isCurrentPointEditable;

        public bool IsCurrentPointEditable
        {
            get { return this._isCurrentPointEditable; }
            set
            {
                if (value != _isCurrentPointEditable)
                {
                    _isCurrentPointEditable = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        private double _course;

        /// <summary>
        /// Uses the same epsilon rule as the coordinates; EditableTrack writes it when it smooths
        /// courses.
        /// </summary>
        public double Course
        {
            get { return this._course; }
            set
            {
                if (double.Epsilon < Math.Abs(this._course - value))
                {
                    this._course = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion properties

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyPropertyChanged
    }
}
