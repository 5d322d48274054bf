/*
 * Holds one vessel's data as a client sees it: identifier, IMO number, name, customer, status,
 * start date, latest position, favourite and finance flags, and optional speed-range colouring.
 * The first constructor converts a portal-service vessel by copying its fields, turning its
 * position into a TrackPoint and its speed ranges into business-layer range objects. The other
 * constructors build the model empty or from separate values. Position, SpeedRangeInfo, IsFavorite
 * and CanViewFinanceInfo raise PropertyChanged when their setters change them, so bound views can
 * refresh. The JSON-mapped properties are plain auto-properties and raise nothing.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Linq;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using Microsoft.Rest.TransientFaultHandling;
    using System.Net.Http;

    public class VesselBaseDataViewModel : INotifyPropertyChanged
    {
        public VesselBaseDataViewModel(PortalService.Vessel portalVessel)
        {
            // A null vessel leaves every property at its default, null or false, instead of
            // throwing.
            if (portalVessel == null)
            {
                return;
            }

            this.Id = portalVessel.ID;
            this.Name = portalVessel.Name;
            this.CustomerId = portalVessel.CustomerID;
            this.Imo = portalVessel.IMONo;
            // A portal vessel without a position gives a null Position rather than an empty
            // TrackPoint; the portal's Timestamp maps to TimeStamp.
            this.Position = portalVessel.Position == null ? null : new TrackPoint()
            {
                Longitude = portalVessel.Position.Longitude,
                Latitude = portalVessel.Position.Latitude,
                Course = portalVessel.Position.Course,
                Speed = portalVessel.Position.Speed,
                TimeStamp = portalVessel.Position.Timestamp,
                IsDummy = portalVessel.Position.IsDummy
            };
            this.StartDate = portalVessel.TimeRangeStart;
            this.CanViewFinanceInfo = portalVessel.CanViewFinanceInfo;
            // Status is kept only as the text of the portal value's ToString, matching the
            // string-typed JSON status.
            this.Status = portalVessel.Status.ToString();
            this.IsFavorite = portalVessel.IsFavorite;

            // Speed ranges are copied only when they are active and the list exists; otherwise
            // SpeedRangeInfo stays null, which readers must treat as no range colouring.
            if (portalVessel.IsSpeedRangesActive && portalVessel.SpeedRangeInfos != null)
            {
                // Each portal range becomes one item that keeps its start and colour, in the same
                // order, and ToArray fixes the result so it is not re-evaluated later.
                BL.VesselsData.ISpeedRangeItem[] items = portalVessel.SpeedRangeInfos.Select<PortalService.SpeedRangeInfo, BL.VesselsData.ISpeedRangeItem>(rangeInfo => new BL.VesselsData.SpeedRangeItemInternal
                { RangeStart = rangeInfo.RangeStart, RangeColor = rangeInfo.RangeColor }).ToArray();


                // IsActive is always true here because the enclosing check already required it.
                BL.VesselsData.ISpeedRangeInfo speedRangeInfo = new BL.VesselsData.SpeedRangeInfoInternal
                { RangeItems = items, IsActive = portalVessel.IsSpeedRangesActive };
                this.SpeedRangeInfo = speedRangeInfo;
            }
                
        }
        /// <summary>
        /// Initializes a new instance of the VesselBaseDataViewModel class.
        /// </summary>
        public VesselBaseDataViewModel()
        {

        }

        private BL.VesselsData.ISpeedRangeInfo _speedRangeInfo;
        public BL.VesselsData.ISpeedRangeInfo SpeedRangeInfo
        {
            get
            {
                return _speedRangeInfo;
            }

            set
            {
                // This is a reference comparison, so only assigning a different instance notifies;
                // changing the current object in place and setting it again raises nothing.
                if (this._speedRangeInfo != value)
                {
                    _speedRangeInfo = value;
                    RaisePropertyChanged();
                }
            }
        }

        private TrackPoint _position;
        public TrackPoint Position
        {
            get
            {
                return _position;
            }

            set
            {
                // Assigning a value that compares equal to the current one raises no event.
                if (this._position != value)
                {
                    _position = value;
                    RaisePropertyChanged();
                }
            }
        }

        private bool _isFavorite;
        /// <summary>
        /// Is this vessel in user favorite list?
        /// </summary>
        public bool IsFavorite
        {
            get { return _isFavorite; }
            set
            {
                // The event fires only on a real change, so repeated assignments of the same flag
                // do not refresh bound views.
                if (_isFavorite != value)
                {
                    _isFavorite = value;                            
                    RaisePropertyChanged();
                }
            }
        }

        private bool _canViewFinanceInfo;
        public bool CanViewFinanceInfo
        {
            get { return _canViewFinanceInfo; }
            set
            {
                if (_canViewFinanceInfo != value)
                {
                    _canViewFinanceInfo = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the VesselBaseDataViewModel class.
        /// </summary>
        public VesselBaseDataViewModel(int? id = default(int?), int? imo = default(int?), string name = default(string), int? customerId = default(int?), string status = default(string), System.DateTime? startDate = default(System.DateTime?))
        {
            // Only the JSON-mapped properties are set; position, flags and speed ranges keep their
            // defaults.
            Id = id;
            Imo = imo;
            Name = name;
            CustomerId = customerId;
            Status = status;
            StartDate = startDate;
        }

        /// <summary>
        /// Gets or sets identifier.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets vessel "imo" number
        /// </summary>
        [JsonProperty(PropertyName = "imo")]
        public int? Imo { get; set; }

        /// <summary>
        /// Builds display text with spaces inside the parentheses, e.g. Imo 9321483 gives "(
        /// 9321483 )", and an empty string when no number is known.
        /// </summary>
        public string ImoNumberString
        {
            get
            {
                if (!Imo.HasValue)
                    return string.Empty;

                return $"( { Imo.Value } )";
            }                
        }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets customer id.
        /// </summary>
        [JsonProperty(PropertyName = "customerId")]
        public int? CustomerId { get; set; }

        /// <summary>
        /// Gets or sets status.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets start date.
        /// </summary>
        [JsonProperty(PropertyName = "startDate")]
        public System.DateTime? StartDate { get; set; }

        /// <summary>
        /// CallerMemberName supplies the calling setter's name, e.g. "IsFavorite". The
        /// null-conditional call skips raising when no handler is attached.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
