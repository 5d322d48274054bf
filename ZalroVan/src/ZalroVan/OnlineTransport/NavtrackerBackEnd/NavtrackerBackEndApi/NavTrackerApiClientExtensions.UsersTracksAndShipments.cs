namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

    /// <summary>
    /// Extension methods for NavTrackerApiClient: the operations that the transport calls and
    /// that the other extension files lack.
    /// </summary>
    public static partial class NavTrackerApiClientExtensions
    {
        /// <summary>
        /// Gets the details of a user.
        /// </summary>
        public static UserDetailsViewModel GetUserDetails(this INavTrackerApiClient operations, int userId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetUserDetailsAsync(userId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the details of a user.
        /// </summary>
        public static async Task<UserDetailsViewModel> GetUserDetailsAsync(this INavTrackerApiClient operations, int userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetUserDetailsWithHttpMessagesAsync(userId, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Gets the users that the current user may manage.
        /// </summary>
        public static IList<UserBaseViewModel> GetUsers(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetUsersAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the users that the current user may manage.
        /// </summary>
        public static async Task<IList<UserBaseViewModel>> GetUsersAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetUsersWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Changes the password of a user.
        /// </summary>
        public static void ChangeUserPassword(this INavTrackerApiClient operations, int userId, ChangeUserPasswordParameters body = default(ChangeUserPasswordParameters))
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).ChangeUserPasswordAsync(userId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Changes the password of a user.
        /// </summary>
        public static async Task ChangeUserPasswordAsync(this INavTrackerApiClient operations, int userId, ChangeUserPasswordParameters body = default(ChangeUserPasswordParameters), CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.ChangeUserPasswordWithHttpMessagesAsync(userId, body, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a new password to the e-mail address of the named user.
        /// </summary>
        public static void ForgotPassword(this INavTrackerApiClient operations, string userName)
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).ForgotPasswordAsync(userName), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Sends a new password to the e-mail address of the named user.
        /// </summary>
        public static async Task ForgotPasswordAsync(this INavTrackerApiClient operations, string userName, CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.ForgotPasswordWithHttpMessagesAsync(userName, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes a user.
        /// </summary>
        public static void DeleteUser(this INavTrackerApiClient operations, int userId)
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).DeleteUserAsync(userId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Deletes a user.
        /// </summary>
        public static async Task DeleteUserAsync(this INavTrackerApiClient operations, int userId, CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.DeleteUserWithHttpMessagesAsync(userId, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates a user and the user's permissions.
        /// </summary>
        public static void UpdateUser(this INavTrackerApiClient operations, int userId, UpdateUserRequest body = default(UpdateUserRequest))
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateUserAsync(userId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Updates a user and the user's permissions.
        /// </summary>
        public static async Task UpdateUserAsync(this INavTrackerApiClient operations, int userId, UpdateUserRequest body = default(UpdateUserRequest), CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.UpdateUserWithHttpMessagesAsync(userId, body, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a user and returns the new user's id.
        /// </summary>
        public static int? CreateUser(this INavTrackerApiClient operations, CreateUserRequest body = default(CreateUserRequest))
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).CreateUserAsync(body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Creates a user and returns the new user's id.
        /// </summary>
        public static async Task<int?> CreateUserAsync(this INavTrackerApiClient operations, CreateUserRequest body = default(CreateUserRequest), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.CreateUserWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Gets the vessels whose tracks have gaps longer than the allowed one.
        /// </summary>
        public static TooLongTrackLegInfoResponse GetTooLongTracksInfo(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetTooLongTracksInfoAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the vessels whose tracks have gaps longer than the allowed one.
        /// </summary>
        public static async Task<TooLongTrackLegInfoResponse> GetTooLongTracksInfoAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetTooLongTracksInfoWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Adds dummy points that fill gaps in a vessel track.
        /// </summary>
        public static void AddDummyPoints(this INavTrackerApiClient operations, int vesselId, IList<TrackLegInfoWithDummyPointsViewModel> body = default(IList<TrackLegInfoWithDummyPointsViewModel>))
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).AddDummyPointsAsync(vesselId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Adds dummy points that fill gaps in a vessel track.
        /// </summary>
        public static async Task AddDummyPointsAsync(this INavTrackerApiClient operations, int vesselId, IList<TrackLegInfoWithDummyPointsViewModel> body = default(IList<TrackLegInfoWithDummyPointsViewModel>), CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.AddDummyPointsWithHttpMessagesAsync(vesselId, body, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the latest position of each requested vessel, or of every vessel when no ids are given.
        /// </summary>
        public static IList<VesselLatestPositionViewModel> GetLatestPositionsForVessels(this INavTrackerApiClient operations, LatestPositionsForVesselsRequest body = default(LatestPositionsForVesselsRequest))
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetLatestPositionsForVesselsAsync(body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the latest position of each requested vessel, or of every vessel when no ids are given.
        /// </summary>
        public static async Task<IList<VesselLatestPositionViewModel>> GetLatestPositionsForVesselsAsync(this INavTrackerApiClient operations, LatestPositionsForVesselsRequest body = default(LatestPositionsForVesselsRequest), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetLatestPositionsForVesselsWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Gets the track of a vessel between two times.
        /// </summary>
        public static IList<TrackPoint> GetVesselTrack(this INavTrackerApiClient operations, int vesselId, DateTime fromParameter, DateTime to)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselTrackAsync(vesselId, fromParameter, to), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the track of a vessel between two times.
        /// </summary>
        public static async Task<IList<TrackPoint>> GetVesselTrackAsync(this INavTrackerApiClient operations, int vesselId, DateTime fromParameter, DateTime to, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetVesselTrackWithHttpMessagesAsync(vesselId, fromParameter, to, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Gets the destination and ETA of a vessel at a time.
        /// </summary>
        public static Destination GetVesselLatestDestination(this INavTrackerApiClient operations, int vesselId, DateTime timestamp)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselLatestDestinationAsync(vesselId, timestamp), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the destination and ETA of a vessel at a time.
        /// </summary>
        public static async Task<Destination> GetVesselLatestDestinationAsync(this INavTrackerApiClient operations, int vesselId, DateTime timestamp, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetVesselLatestDestinationWithHttpMessagesAsync(vesselId, timestamp, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Gets the shipments to a vessel that are not yet on board.
        /// </summary>
        public static IList<ShipmentViewModel> GetVesselShipments(this INavTrackerApiClient operations, int vesselId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetVesselShipmentsAsync(vesselId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the shipments to a vessel that are not yet on board.
        /// </summary>
        public static async Task<IList<ShipmentViewModel>> GetVesselShipmentsAsync(this INavTrackerApiClient operations, int vesselId, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetVesselShipmentsWithHttpMessagesAsync(vesselId, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Sets the state flags of a shipment.
        /// </summary>
        public static void UpdateShipmentState(this INavTrackerApiClient operations, int vesselId, int shipmentId, StateUpdateCommand body = default(StateUpdateCommand))
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).UpdateShipmentStateAsync(vesselId, shipmentId, body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Sets the state flags of a shipment.
        /// </summary>
        public static async Task UpdateShipmentStateAsync(this INavTrackerApiClient operations, int vesselId, int shipmentId, StateUpdateCommand body = default(StateUpdateCommand), CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.UpdateShipmentStateWithHttpMessagesAsync(vesselId, shipmentId, body, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the ids of the current user's favourite vessels.
        /// </summary>
        public static IList<int> GetFavoriteVesselIds(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetFavoriteVesselIdsAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the ids of the current user's favourite vessels.
        /// </summary>
        public static async Task<IList<int>> GetFavoriteVesselIdsAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetFavoriteVesselIdsWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Gets the notification services and action types the current user has chosen.
        /// </summary>
        public static IList<NotificationServiceInfoViewModel> GetUserNotificationSettings(this INavTrackerApiClient operations)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetUserNotificationSettingsAsync(), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gets the notification services and action types the current user has chosen.
        /// </summary>
        public static async Task<IList<NotificationServiceInfoViewModel>> GetUserNotificationSettingsAsync(this INavTrackerApiClient operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetUserNotificationSettingsWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        /// <summary>
        /// Stores the notification services and action types the current user has chosen.
        /// </summary>
        public static void SetUserNotificationSettings(this INavTrackerApiClient operations, IList<NotificationServiceInfoViewModel> body = default(IList<NotificationServiceInfoViewModel>))
        {
            Task.Factory.StartNew(s => ((INavTrackerApiClient)s).SetUserNotificationSettingsAsync(body), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Stores the notification services and action types the current user has chosen.
        /// </summary>
        public static async Task SetUserNotificationSettingsAsync(this INavTrackerApiClient operations, IList<NotificationServiceInfoViewModel> body = default(IList<NotificationServiceInfoViewModel>), CancellationToken cancellationToken = default(CancellationToken))
        {
            await operations.SetUserNotificationSettingsWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a token for signing in as another user.
        /// </summary>
        public static TokenResponse GetTokenForUser(this INavTrackerApiClient operations, int userId)
        {
            return Task.Factory.StartNew(s => ((INavTrackerApiClient)s).GetTokenForUserAsync(userId), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
        }
    }
}
