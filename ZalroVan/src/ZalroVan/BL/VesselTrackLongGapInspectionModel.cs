/*
 * Drives review of vessel tracks whose legs have time gaps over a limit: fetch the flagged
 * vessels, open one track for editing, then either commit its editable points or cancel.
 * GetTooLongLegInfos must run first, because it stores the list and the gap limit that
 * ProcessVessel reads. ProcessVessel loads the vessel's track with a 36-hour margin on each side
 * of its flagged legs and wraps it in an EditableTrack. CommitChanges collects the editable points
 * inside each leg and sends them to UserConfigurationManager as dummy points. Each step returns
 * null or false on error instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalroVan.BL.Routes;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL
{
    internal class VesselTrackLongGapInspectionModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gap limit from the last successful GetTooLongLegInfos; handed to each EditableTrack.
        /// </summary>
        private TimeSpan _maxGapTimeSpan;

        /// <summary>
        /// Sorted list from the last successful fetch; ProcessVessel looks vessels up in it by id.
        /// </summary>
        private List<TooLongTrackLegInfoViewModel> _infoList; 

        private EditableTrack _activeTrack;

        private IRoute _activePassagePlanOrRoute;

        /// <summary>
        /// Vessel whose track is open; its id goes with the committed points.
        /// </summary>
        private int _activeVesselId;

        #region BINDABLE_PROPERTIES
        public EditableTrack ActiveTrack
        {
            get { return _activeTrack; }
            set
            {
                if (_activeTrack == value)
                    return;
                _activeTrack = value;
                RaisePropertyChanged();
            }
        }

        public IRoute ActivePassagePlanOrRoute
        {
            get { return _activePassagePlanOrRoute; }
            set
            {
                if (_activePassagePlanOrRoute != value)
                {
                    _activePassagePlanOrRoute = value;
                    RaisePropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns null when the manager gives nothing, gives no list, or gives a limit of zero or
        /// less, and also on any exception; the earlier stored list and limit are kept in those
        /// cases.
        /// </summary>
        public List<TooLongTrackLegInfoViewModel> GetTooLongLegInfos()
        {
            try
            {
                var info = UserConfigurationManager.Instance.GetTooLongLegsInfo();
                if (info?.TooLongTrackLegInfoViewModels == null || info.MaxGapTimeSpan <= TimeSpan.Zero)
                    return null;

                _maxGapTimeSpan = info.MaxGapTimeSpan;
                // The list is copied so that sorting does not reorder the manager's list; the sort
                // ignores case, so "beta" comes before "Gamma".
                var items = new List<TooLongTrackLegInfoViewModel>(info.TooLongTrackLegInfoViewModels);
                items.Sort((i1, i2) => String.Compare(i1.VesselName, i2.VesselName, StringComparison.OrdinalIgnoreCase));
                _infoList = items;
                return items;
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns false when no list was fetched, the vessel is not in it, it has no legs, or its
        /// loaded track has fewer than 2 points.
        /// </summary>
        public bool ProcessVessel(int vesselId)
        {

            try
            {
                if (_infoList == null)
                    return false;
                var item = _infoList.FirstOrDefault(i => i.VesselId == vesselId);
                if (item == null)
                    return false;

                if (item.TrackLegs == null || item.TrackLegs.Count < 1)
                    return false;

                // Null timestamps count as the default value of their type.
                var minTimeStamp = item.TrackLegs.Min(leg => leg.StartTimestamp.GetValueOrDefault());
                var maxTimeStamp = item.TrackLegs.Max(leg => leg.EndTimestamp.GetValueOrDefault());

                // Example: legs running from day 2 at 10:00 to day 3 at 08:00 give a window from
                // day 0 at 22:00 to day 4 at 20:00.
                var fromStamp = minTimeStamp.AddHours(-36);
                var toStamp = maxTimeStamp.AddHours(36);

                var vesselModel = UserConfigurationManager.Instance.GetVessel(vesselId, fromStamp, toStamp);
                if (vesselModel == null || vesselModel.VesselDetail.Track == null || vesselModel.VesselDetail.Track.Length < 2)
                    return false;

                ActiveTrack = new EditableTrack(vesselModel.VesselDetail.Name,
                    vesselModel.VesselDetail.Track,
                    item.TrackLegs,
                    _maxGapTimeSpan);
                // Only the route part of the active item is kept, and it is null when the vessel
                // has none.
                ActivePassagePlanOrRoute = vesselModel.VesselDetail.ActivePassagePlanOrRoute?.Route;
                _activeVesselId = vesselId;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        #region COMMANDS

        /// <summary>
        /// For each leg, takes the editable points whose timestamp falls inside the leg, ends
        /// included, and copies their course, position and time into new TrackPoints. On success
        /// the open track is cleared; on failure the state is kept as is. The message comes from
        /// the manager, and is null on an exception.
        /// </summary>
        public bool CommitChanges(out string message)
        {
            try
            {
                List<TrackLegInfoWithDummyPointsViewModel> items = new List<TrackLegInfoWithDummyPointsViewModel>();

                foreach (var legInfo in ActiveTrack.LegInfos)
                {
                    // points is a lazy query and runs in the ToArray below, within this same
                    // iteration.
                    var info = legInfo;
                    var points = ActiveTrack.TrackPoints.Where(p => p.IsCurrentPointEditable &&
                                                                    info.StartTimestamp.GetValueOrDefault() <= p.TimeStamp &&
                                                                    p.TimeStamp <= info.EndTimestamp.GetValueOrDefault());

                    items.Add(new TrackLegInfoWithDummyPointsViewModel()
                    {
                        StartTimestamp = legInfo.StartTimestamp,
                        EndTimestamp = legInfo.EndTimestamp,
                        Points = points.Select(p => new TrackPoint(){Course = p.Course, Latitude = p.Latitude, Longitude = p.Longitude, TimeStamp = p.TimeStamp}).ToArray()
                    });
                }

                if (!UserConfigurationManager.Instance.AddVesselTrackDummyPoints(_activeVesselId, items.ToArray(), out message))
                    return false;

                //to free up space
                _activeVesselId = 0;
                ActiveTrack = null;
                ActivePassagePlanOrRoute = null;

                return true;
            }
            catch (Exception ex)
            {
                message = null;
                return false;
            }
        }

        /// <summary>
        /// Drops the open track without sending anything; _activeVesselId is kept until the next
        /// ProcessVessel overwrites it.
        /// </summary>
        public void CancelVesselProcessing()
        {
            ActiveTrack = null;
            ActivePassagePlanOrRoute = null;
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// The handler is copied to a local before the null check so that it cannot turn null
        /// between the check and the call.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] String propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion



    }
}
