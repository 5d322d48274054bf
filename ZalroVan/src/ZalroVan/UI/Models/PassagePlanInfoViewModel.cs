/*
 * Wraps a passage plan model for display in a list, giving a name with a fallback, a creation
 * date, an active flag and a multi-line tooltip. Name, CreationDate and TooltipString are computed
 * on every read from the current model. Setting PassagePlanModel or IsActive raises a notification
 * only for that property itself, not for the values derived from it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroVan.BL.Routes;
using ZalroVan.UI.Converters;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;

namespace ZalroVan.UI.Models
{
    class PassagePlanInfoViewModel : INotifyPropertyChanged
    {
        PassagePlanModel _passagePlanModel;
        bool _isActive;

        public event PropertyChangedEventHandler PropertyChanged;

        public PassagePlanInfoViewModel( PassagePlanModel passagePlanModel )
        {
            PassagePlanModel = passagePlanModel;
        }

        public PassagePlanModel PassagePlanModel
        {
            get { return _passagePlanModel; }
            set
            {
                // Uses == on the model, so assigning the same instance raises nothing.
                if ( _passagePlanModel == value )
                    return;
                _passagePlanModel = value;
                RaisePropertyChanged();
            }
        }

        public string Name
        {
            // Falls back to "<unknown>" when the model, its info or the name is null or empty; a
            // whitespace-only name is shown as is.
            get { return PassagePlanModel != null && PassagePlanModel.PassagePlanInfo != null && !String.IsNullOrEmpty( PassagePlanModel.PassagePlanInfo.Name ) ? PassagePlanModel.PassagePlanInfo.Name : "<unknown>"; }
        }

        public DateTime CreationDate
        {
            // DateTime.MinValue stands in when no plan info is available.
            get { return PassagePlanModel != null && PassagePlanModel.PassagePlanInfo != null ? PassagePlanModel.PassagePlanInfo.CreationDate : DateTime.MinValue; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set 
            {
                if ( _isActive == value )
                    return;
                _isActive = value;
                RaisePropertyChanged();
            }
        }

        public string TooltipString
        {
            get
            {
                // Null, rather than empty text, when there is no plan info to describe.
                if ( PassagePlanModel == null || PassagePlanModel.PassagePlanInfo == null )
                    return null;
                var pp = PassagePlanModel.PassagePlanInfo;
                var converter = new DateTimeConverter();
                // Uses the raw plan name, not the "<unknown>" fallback from Name, and passes each
                // date through the UI date converter with the "ShowUTC" parameter.
                var result = string.Format( "Passage plan name: {0}\n\nCreated on: {1}\nDeparture time: {2}\nArrival time: {3}",
                    pp.Name,
                    converter.Convert( pp.CreationDate, null, "ShowUTC", null ),
                    converter.Convert( pp.DepartureTime, null, "ShowUTC", null ),
                    converter.Convert( pp.ArrivalTime, null, "ShowUTC", null ) );
                if ( IsActive )
                {
                    result += "\n\nThis is an active passage plan";
                }
                return result;
            }
        }

        /// <summary>
        /// CallerMemberName fills in the name of the calling setter, so setters call this with no
        /// argument.
        /// </summary>
        protected virtual void RaisePropertyChanged( [CallerMemberName] string propertyName = null )
        {
            var handler = PropertyChanged;
            if ( handler != null ) handler( this, new PropertyChangedEventArgs( propertyName ) );
        }
    }
}
