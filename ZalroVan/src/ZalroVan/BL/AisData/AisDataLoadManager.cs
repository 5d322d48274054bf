using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL.AisData
{
    /// <summary>
    /// Loads the tracks of AIS targets that the vessel reports, when a target's track is switched
    /// on.
    /// </summary>
    internal static class AisDataLoadManager
    {
        /// <summary>
        /// Hours of track loaded before the target's last position, as the vessel's targets are
        /// those seen in the six hours up to the end of its data.
        /// </summary>
        private const int TrackHours = 6;

        /// <summary>
        /// Loads on a pool thread and hands the track, or null when it could not be loaded, to
        /// the callback on the UI thread.
        /// </summary>
        public static void LoadTargetTrackData(TargetTrackDataLoadInfo info)
        {
            if (info?.PostLoadAction == null)
                return;

            Task.Run(() =>
            {
                var track = UserConfigurationManager.Instance.GetTargetTrack(info.VesselId, info.Mmsi, info.LastPositionTime.AddHours(-TrackHours), info.LastPositionTime);
                Application.Current?.Dispatcher?.BeginInvoke(new Action(() => info.PostLoadAction(track)));
            });
        }

        public class TargetTrackDataLoadInfo
        {
            public TargetTrackDataLoadInfo(int vesselId, int mmsi, DateTime lastPositionTime, Action<IList<TrackPoint>> postLoadAction)
            {
                VesselId = vesselId;
                Mmsi = mmsi;
                LastPositionTime = lastPositionTime;
                PostLoadAction = postLoadAction;
            }

            public int VesselId { get; }

            public int Mmsi { get; }

            public DateTime LastPositionTime { get; }

            public Action<IList<TrackPoint>> PostLoadAction { get; }
        }
    }
}
