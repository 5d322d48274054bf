/*
 * Describes one track leg's time span for binding. The two JSON-mapped nullable timestamps are
 * plain auto-properties and raise no change event, so InfoString, which is built from them, is not
 * re-announced when they change. Only IsHasInvalidLegs notifies listeners.
 */
using Newtonsoft.Json;
using ZalroVan.UI.Converters;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class TrackLegInfoViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// The start timestamp of the leg
        /// </summary>
        [JsonProperty(PropertyName = "startTimestamp")]
        public DateTime? StartTimestamp { get; set; }

        /// <summary>
        /// The end timestamp of the leg
        /// </summary>
        [JsonProperty(PropertyName = "endTimestamp")]
        public DateTime? EndTimestamp { get; set; }


        private bool _isHasInvalidLegs;

        public bool IsHasInvalidLegs
        {
            get { return _isHasInvalidLegs; }
            set
            {
                // Change notification fires only on an actual change, so setting the same value
                // twice raises one event at most.
                if (_isHasInvalidLegs != value)
                {
                    _isHasInvalidLegs = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string InfoString
        {
            get
            {
                // A null timestamp becomes default(DateTime), that is DateTime.MinValue, before
                // conversion. Each side gets its own converter instance, with "ShowUTC" passed as
                // the converter parameter.
                return $"{new DateTimeConverter().Convert(StartTimestamp.GetValueOrDefault(), null, "ShowUTC", null)} - {new DateTimeConverter().Convert(EndTimestamp.GetValueOrDefault(), null, "ShowUTC", null)}";
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name, and the null-conditional call
            // skips the raise when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Constructors

        public TrackLegInfoViewModel() { }
        public TrackLegInfoViewModel(DateTime? startTimestamp = default(DateTime?), DateTime? endTimestamp = default(DateTime?))
        {
            StartTimestamp = startTimestamp;
            EndTimestamp = endTimestamp;
        }
        #endregion

    }
}
