using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Carries the JSON fields of a target plus UI-only state. The historical track loads lazily,
    /// the first time IsTrackVisible turns true while Track is still null.
    /// </summary>
    public class TargetViewModel : INotifyPropertyChanged
    {
        private bool _isTrackVisible;
        private IList<TrackPoint> _track;
        private bool _isLoadingTrack;


        /// <summary>
        /// The mmsi of the target
        /// </summary>
        [JsonProperty(PropertyName = "mmsi")]
        public int? Mmsi { get; set; }

        /// <summary>
        /// The name of the target
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// The target's destination
        /// </summary>
        [JsonProperty(PropertyName = "destination")]
        public string Destination { get; set; }

        /// <summary>
        /// The ETA of the target
        /// </summary>
        [JsonProperty(PropertyName = "eta")]
        public DateTime? Eta { get; set; }

        /// <summary>
        /// Last reported position of the target
        /// </summary>
        [JsonProperty(PropertyName = "lastPosition")]
        public TrackPoint LastPosition { get; set; }

        /// <summary>
        /// TRUE if the target is an AIS source
        /// </summary>
        [JsonProperty(PropertyName = "isAisSource")]
        public bool? IsAisSource { get; set; }

        /// <summary>
        /// Neither constructor sets this. While it is null, turning the track on loads nothing.
        /// </summary>
        public int? VesselId { get; set; }

        public bool IsTrackVisible
        {
            get { return _isTrackVisible; }
            set
            {
                // Assigning the same value raises no event and never starts a second load.
                if (_isTrackVisible != value)
                {
                    _isTrackVisible = value;
                    // Start track loading if we toggled target as visible and haven't loaded track yet
                    if (_isTrackVisible && Track == null)
                    {
                        // This runs before the visibility event fires, so IsLoadingTrack changes
                        // first. If there is no VesselId or no time of the last position, Track
                        // stays null and the next switch-on tries again.
                        LoadTrackData();
                    }
                    RaisePropertyChanged();
                }
            }
        }

        public IList<TrackPoint> Track
        {
            get { return _track; }
            set
            {
                // This is a reference comparison. A new list with equal points still raises the
                // change.
                if (_track != value)
                {
                    _track = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsLoadingTrack
        {
            get { return _isLoadingTrack; }
            set
            {
                if (_isLoadingTrack != value)
                {
                    _isLoadingTrack = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void LoadTrackData()
        {
            // Can't load track without vessel id or the time of the last position.
            if (!VesselId.HasValue || LastPosition?.TimeStamp == null)
                return;

            // Stays true until the callback runs. The callback assigns Track before clearing the
            // flag, so the track is present when loading ends.
            IsLoadingTrack = true;
            // A missing Mmsi is sent as 0.
            BL.AisData.AisDataLoadManager.LoadTargetTrackData(new BL.AisData.AisDataLoadManager.TargetTrackDataLoadInfo(VesselId.Value, Mmsi.GetValueOrDefault(), LastPosition.TimeStamp.Value, (track => { Track = track; IsLoadingTrack = false; })));
        }

        #region Constructors

        public TargetViewModel() { }
        public TargetViewModel(int? mmsi = default(int?), string name = null, string destination = null, DateTime? eta = default(DateTime?), TrackPoint lastPosition = null, bool? isAisSource = default(bool?))
        {
            Mmsi = mmsi;
            Name = name;
            Destination = destination;
            Eta = eta;
            LastPosition = lastPosition;
            IsAisSource = isAisSource;
        }
        #endregion

    }
}
