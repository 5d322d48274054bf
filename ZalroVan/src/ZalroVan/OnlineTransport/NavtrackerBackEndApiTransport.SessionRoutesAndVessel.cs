/*
 * Implements the session, weather, route, vessel, notification, report and portfolio operations of
 * the online transport over the tracker back-end API. Initialize or Impersonate stores a token
 * provider in _tokenProvider only when its first token arrives, and Uninitialize resets and clears
 * it; every other method reads that field. Each operation builds a fresh NavTrackerApiClient from
 * _navTrackerApiAddress, the shared _clientHandler, token credentials over the current provider
 * and a new RestApiResponseHandler. It runs one server call through ApiCall and disposes the
 * client afterwards. Results come back as the response's Data, as bytes copied from a returned
 * stream, as a RoutesModificationResult for route imports and updates, or as a bool that is true
 * only for a Success status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Rest;
using Ionic.Zip;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.OnlineTransport
{
    internal partial class NavtrackerBackEndApiTransport : IOnlineTransport
    {
        #region Session
        /// <summary>
        /// Signs in with a new token provider, which fetches the first token at once. The provider
        /// replaces the current one only when that token came.
        /// </summary>
        public OnlineTransportInitializationResult Initialize(string userName, string password)
        {
            // The out parameter carries the server's answer to the first token request, and
            // nothing in this class changes until SetTokenProvider has judged that answer.
            var tokenProvider = new TokenProvider(userName, password, out var tokenResponse);
            return SetTokenProvider(tokenProvider, tokenResponse);
        }

        /// <summary>
        /// Acts as another user with a token that the current (admin) provider asks for; the admin's
        /// session stays when the server refuses.
        /// </summary>
        public OnlineTransportInitializationResult Impersonate(int userId)
        {
            // The current provider goes in as a constructor argument; after a successful call
            // _tokenProvider holds only the impersonating provider, so the admin provider is no
            // longer reachable through this field.
            var tokenProvider = new ImpersonateTokenProvider(userId, _tokenProvider, out var tokenResponse);
            return SetTokenProvider(tokenProvider, tokenResponse);
        }

        /// <summary>
        /// Resets the token of whichever provider is current, which is the impersonating one after
        /// Impersonate, then drops it; a second call does nothing because the field is null by
        /// then.
        /// </summary>
        public void Uninitialize()
        {
            _tokenProvider?.ResetToken();
            _tokenProvider = null;
        }

        /// <summary>
        /// Maps the token response to a result through GetOnlineInitializationResult and installs
        /// the provider only on Success; on any other status the caller's new provider is discarded
        /// and the earlier one, possibly null, stays in use.
        /// </summary>
        private OnlineTransportInitializationResult SetTokenProvider(TokenProviderBase tokenProvider, ApiResponseWrapper<TokenResponse> tokenResponse)
        {
            var result = GetOnlineInitializationResult(tokenResponse);
            if (result.Status == OnlineTransportInitializationResultEnum.Success)
            {
                _tokenProvider = tokenProvider;
            }
            return result;
        }
        #endregion

        #region Weather
        /// <summary>
        /// ToList copies the returned sequence into a new list; the result is null when the call
        /// gives no response or no data.
        /// </summary>
        public List<WeatherElementInfo> GetAvailableWeatherDataInfo()
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetAvailableWeatherDataInfo())?.Data?.ToList();
            }
        }

        public List<GriddedWeatherElement> GetGriddedWeatherData(WeatherElementType type, DateTime[] dates)
        {
            // Both weather getters share GetWeatherDataInternal and differ only in which list of
            // the WeatherResponse they copy; a missing response or list gives null.
            return GetWeatherDataInternal(type, dates)?.GriddedWeatherElements?.ToList();
        }

        public List<NonGriddedWeatherElement> GetNonGriddedWeatherData(WeatherElementType type, DateTime[] dates)
        {
            // Same request as the gridded call with only the non-gridded list kept, so a caller
            // wanting both kinds makes two server calls.
            return GetWeatherDataInternal(type, dates)?.NonGriddedWeatherElements?.ToList();
        }

        /// <summary>
        /// One element type for the given forecast times; the answer holds the gridded and the
        /// non-gridded elements, and each caller takes its kind.
        /// </summary>
        private WeatherResponse GetWeatherDataInternal(WeatherElementType type, DateTime[] dates)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The request takes lists of nullable values, so the single type becomes a
                // one-element list holding (int)type and each date is lifted to DateTime?; two
                // dates d1 and d2 give [d1, d2]. A null dates array sends a null list, not an
                // empty one.
                var request = new WeatherRequest(new List<int?> { (int)type }, dates?.Select(date => (DateTime?)date).ToList());
                return client.ApiCall(apiClient => apiClient.GetWeatherData(request))?.Data;
            }
        }
        #endregion

        #region Routes
        public IList<RouteMetaInfoViewModel> GetRoutes(int vesselId)
        {
            // Returns the response's Data as the server sent it, without copying it into a new
            // list.
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetAllRoutesByVessel(vesselId)).Data;
            }
        }

        public RouteFullInfoViewModel GetRouteFullInfo(int routeId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetRouteFullInfo(routeId)).Data;
            }
        }

        public IList<RouteExportFormatInfoViewModel> GetAvailableRouteExportFormats()
        {
            // Lists the export formats the server offers; one of these names can be passed to
            // GetRouteExportData(routeId, format).
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetAvailableRouteExportFormats()).Data;
            }
        }

        public RouteFullInfoViewModel GetVesselActiveRouteFullInfo(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // "active" selects the vessel's active route, as for the active passage plan.
                return client.ApiCall(apiClient => apiClient.GetSpecificRouteByVessel(vesselId, "active")).Data;
            }
        }

        public bool ActivateRouteForVessel(int vesselId, int routeId)
        {
            // Activation and deactivation share UpdateRouteIsActiveStateInternal and differ only
            // in the flag value sent.
            return UpdateRouteIsActiveStateInternal(vesselId, routeId, true);
        }

        public bool DeactivateRouteForVessel(int vesselId, int routeId)
        {
            return UpdateRouteIsActiveStateInternal(vesselId, routeId, false);
        }

        private bool UpdateRouteIsActiveStateInternal(int vesselId, int routeId, bool value)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The state command carries a single flag keyed by _routeActiveStateFlagName,
                // holding the requested value; no other route flags are named in it.
                var response = client.ApiCall(apiClient => apiClient.UpdateRouteState(vesselId, routeId,
                    new StateUpdateCommand { Flags = new Dictionary<string, bool?> { { _routeActiveStateFlagName, value } } }));
                // Only a Success status counts; any other status returns false and the server's
                // message is not passed on.
                return response.Status == ApiResponseStatusEnum.Success;
            }
        }

        /// <summary>
        /// The route in the format it was imported in, with its file name.
        /// </summary>
        public byte[] GetRouteExportData(int routeId, out string fileName)
        {
            // _routeOriginalFormatName asks for the format the route was imported in; the name the
            // server sends back comes out through fileName.
            return GetRouteDataInternal(routeId, _routeOriginalFormatName, out fileName);
        }

        public byte[] GetRouteExportData(int routeId, string format)
        {
            // Same download for a named format; the file name the server returns is thrown away.
            return GetRouteDataInternal(routeId, format, out _);
        }

        private byte[] GetRouteDataInternal(int routeId, string format, out string fileName)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = client.ApiCall(apiClient => apiClient.GetRouteData(routeId, format));
                // fileName is set before the stream check, so it can hold the server's name even
                // when no stream came, and it is null when the response or its Data is missing.
                fileName = response?.Data?.Item2;
                // Data is a pair: Item1 is the file stream, read into an array while the client is
                // still open, and Item2 is the file name.
                return response?.Data?.Item1 != null ? StreamHelper.StreamToByteArray(response.Data.Item1) : null;
            }
        }

        /// <summary>
        /// The back end takes routes as a .zip archive, so a route file goes in one under its own
        /// name. The ids of the stored routes come back, with the server's messages for the others.
        /// </summary>
        public RoutesModificationResult ImportRoutes(int vesselId, string fileName, byte[] data)
        {
            // Only the file name part is kept, so a full local path ending in leg1.rtz becomes
            // just leg1.rtz.
            var archiveName = Path.GetFileName(fileName);
            // The extension test ignores case, so leg1.ZIP is sent unchanged while leg1.rtz is
            // wrapped in an archive.
            if (!string.Equals(Path.GetExtension(archiveName), ".zip", StringComparison.OrdinalIgnoreCase))
            {
                using (var zipFile = new ZipFile())
                using (var stream = new MemoryStream())
                {
                    // The archive gets one entry, named after the route file and holding the bytes
                    // passed in.
                    zipFile.AddEntry(archiveName, data);
                    zipFile.Save(stream);
                    // The archive must be fully saved into the memory stream before ToArray reads
                    // it; from here on data holds the archive bytes, not the route file.
                    data = stream.ToArray();
                }
                // Example: leg1.rtz is sent as leg1.rtz.zip, so the inner extension stays in the
                // archive name.
                archiveName += ".zip";
            }
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // _routesImportSource tags where the import came from; the vessel id goes both
                // into the command and into the call itself.
                var command = new RouteImportCommand(vesselId, data, archiveName, _routesImportSource);
                var response = client.ApiCall(apiClient => apiClient.ImportRoutes(vesselId, command));
                // No data means the request failed as a whole: no ids come back, and the message
                // falls back from the server message to the status name.
                if (response.Data == null)
                {
                    return new RoutesModificationResult(null, response.Message ?? response.Status.ToString());
                }
                // Any entry whose result is not Success counts as failed and is reported on its
                // own line as the route name and its message, or its Result text when the message
                // is null.
                var failed = response.Data.Where(result => result.ModificationResult != RouteModificationResultEnum.Success).ToList();
                // An entry that reports Success without a RouteId lands in neither the ids nor the
                // messages. Example: A succeeds with id 7 and B fails with "bad format", giving
                // ids [7] and the message "B: bad format"; with no failures the message is null.
                return new RoutesModificationResult(
                    response.Data.Where(result => result.ModificationResult == RouteModificationResultEnum.Success && result.RouteId.HasValue).Select(result => result.RouteId.Value).ToList(),
                    failed.Count > 0 ? string.Join(Environment.NewLine, failed.Select(result => result.RouteName + ": " + (result.Message ?? result.Result))) : null);
            }
        }

        /// <summary>
        /// The server may store the edited route under a new id; that id comes back.
        /// </summary>
        public RoutesModificationResult UpdateRoute(int routeId, string fileName, byte[] routeData)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The route bytes go as given, without the archive step of ImportRoutes, stamped
                // with the current UTC time and the same import source tag.
                var command = new RouteUpdateCommand(routeId, routeData, fileName, DateTime.UtcNow, updateSource: _routesImportSource);
                var response = client.ApiCall(apiClient => apiClient.UpdateRoute(routeId, command));
                // Success needs both a Success result and a route id; otherwise the message
                // prefers the route result's message, then the response message, then the status
                // name.
                if (response.Data?.ModificationResult != RouteModificationResultEnum.Success || !response.Data.RouteId.HasValue)
                {
                    return new RoutesModificationResult(null, response.Data?.Message ?? response.Message ?? response.Status.ToString());
                }
                // The list holds the id the server returned, which can differ from routeId.
                return new RoutesModificationResult(new List<int> { response.Data.RouteId.Value }, null);
            }
        }

        public bool DeleteRoute(int routeId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // True only for a Success status; the reason for any other status is not passed
                // on.
                return client.ApiCall(apiClient => apiClient.DeleteRoute(routeId)).Status == ApiResponseStatusEnum.Success;
            }
        }

        public RouteLicensingDataViewModel GetRouteLicensingData(int vesselId, int routeId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetRouteLicensingData(vesselId, routeId)).Data;
            }
        }

        public bool SetRouteLicensingData(RouteLicensingDataViewModel routeLicensingDataViewModel)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // A licensing model without a RouteId is sent with route id 0, through
                // GetValueOrDefault, while the model itself goes unchanged.
                return client.ApiCall(apiClient => apiClient.SetRouteLicensingData(routeLicensingDataViewModel.RouteId.GetValueOrDefault(), routeLicensingDataViewModel))
                           .Status == ApiResponseStatusEnum.Success;
            }
        }
        #endregion

        #region Vessel
        /// <summary>
        /// The active speed ranges of the vessels named, in one call.
        /// </summary>
        public IList<SpeedRangeInfoViewModel> GetSpeedRangeInfosForVessels(int[] vesselIds)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The ids become a list of nullable ints and a null array sends a null list; the
                // second argument is always true here.
                var request = new SpeedRangeInfoForVesselsRequest(vesselIds?.Select(x => (int?)x).ToList(), true);
                return client.ApiCall(apiClient => apiClient.GetSpeedRangeInfosForVessels(request)).Data;
            }
        }

        public SpeedRangeInfoViewModel GetSpeedRangeInfoByVessel(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetSpeedRangeInfoByVessel(vesselId)).Data;
            }
        }

        public bool SetSpeedRangeInfoForVessel(SpeedRangeInfoViewModel speedRangeInfo)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // A null VesselId becomes 0 in the call's vessel argument, while the model itself
                // is sent unchanged.
                return client.ApiCall(apiClient => apiClient.SetSpeedRangeInfoForVessel(speedRangeInfo.VesselId.GetValueOrDefault(), speedRangeInfo))
                           .Status == ApiResponseStatusEnum.Success;
            }
        }

        public byte[] GetVesselImage(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = client.ApiCall(apiClient => apiClient.GetVesselImage(vesselId));
                // Null when the response or its stream is missing; otherwise the stream is read
                // fully into an array before the client is disposed.
                return response?.Data != null ? StreamHelper.StreamToByteArray(response.Data) : null;
            }
        }

        public bool SetVesselImage(int vesselId, byte[] imageBytes)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The image bytes go to the server as they are; only the returned status is
                // checked.
                return client.ApiCall(apiClient => apiClient.SetVesselImage(vesselId, imageBytes)).Status == ApiResponseStatusEnum.Success;
            }
        }

        public VesselAdditionalInfoViewModel GetVesselAdditionalInfo(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetVesselAdditionalInfo(vesselId)).Data;
            }
        }

        /// <summary>
        /// Adds a crew picture when no picture id is given, else updates that picture.
        /// </summary>
        public bool SetVesselCrewImage(int vesselId, int? pictureId, string uri, string title)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The same view model serves both calls, and for an add its picture id is null.
                var pictureInfo = new VesselCrewPictureInfoViewModel(pictureId, title, uri);
                // The choice rests on pictureId alone: a value of 12 updates picture 12, while
                // null adds a new picture.
                var response = pictureId.HasValue
                    ? client.ApiCall(apiClient => apiClient.UpdateCrewPictureInfo(vesselId, pictureId.Value, pictureInfo))
                    : client.ApiCall(apiClient => apiClient.AddCrewPictureInfo(vesselId, pictureInfo));
                return response.Status == ApiResponseStatusEnum.Success;
            }
        }

        public bool DeleteVesselCrewImage(int vesselId, int pictureId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // True only for a Success status.
                return client.ApiCall(apiClient => apiClient.DeleteVesselCrewImage(vesselId, pictureId)).Status == ApiResponseStatusEnum.Success;
            }
        }

        public bool SetVesselNavTvConfiguration(int vesselId, NavTvConfigurationViewModel navTvConfiguration)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.SetNavTvConfigurationForVessel(vesselId, navTvConfiguration)).Status == ApiResponseStatusEnum.Success;
            }
        }

        public VesselDetailsViewModel GetVesselDetails(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetVesselDetails(vesselId)).Data;
            }
        }

        public IList<VesselSubscriptionItem> GetVesselSubscriptions(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetVesselSubscriptions(vesselId)).Data;
            }
        }

        public string GetVesselOperationalArea(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The operational area travels as a plain string, both here and in
                // SetVesselOperationalArea.
                return client.ApiCall(apiClient => apiClient.GetVesselOperationalArea(vesselId)).Data;
            }
        }

        public ModificationResultViewModel SetVesselOperationalArea(int vesselId, string opArea)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Returns the server's modification result itself rather than reducing it to a
                // bool, and null when no data came.
                return client.ApiCall(apiClient => apiClient.UpdateVesselOperationalArea(vesselId, opArea)).Data;
            }
        }

        public IList<EcdisViewModel> GetVesselEcdises(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetVesselEcdises(vesselId)).Data;
            }
        }

        public AdpKeysInfoViewModel GetVesselAdpKeysInfo(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetVesselAdpKeys(vesselId)).Data;
            }
        }

        public IList<InvoiceInfoViewModel> GetVesselInvoices(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetVesselInvoices(vesselId)).Data;
            }
        }

        public bool GetFavoriteStateForVessel(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Data is a nullable bool, so a missing value reads as false, meaning not a
                // favourite.
                return client.ApiCall(apiClient => apiClient.GetFavoriteStateForVessel(vesselId)).Data.GetValueOrDefault();
            }
        }

        public List<int> GetFavoriteVesselIds()
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Copied into a List<int>; null when there is no response or no data.
                return client.ApiCall(apiClient => apiClient.GetFavoriteVesselIds())?.Data?.ToList();
            }
        }

        public bool SetFavoriteStateForVessel(int vesselId, bool isFavorite)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The favourite flag is set for the current user's session; true only for a
                // Success status.
                return client.ApiCall(apiClient => apiClient.SetFavoriteStateForVessel(vesselId, isFavorite)).Status == ApiResponseStatusEnum.Success;
            }
        }
        #endregion

        #region Notification settings
        public IList<NotificationServiceInfoViewModel> GetUserNotificationSettings()
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Returns the server's own list, not a copy, and null when the response or its
                // data is missing.
                return client.ApiCall(apiClient => apiClient.GetUserNotificationSettings())?.Data;
            }
        }

        public bool SetUserNotificationSettings(IList<NotificationServiceInfoViewModel> settings)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // True only for a Success status.
                return client.ApiCall(apiClient => apiClient.SetUserNotificationSettings(settings)).Status == ApiResponseStatusEnum.Success;
            }
        }
        #endregion

        #region Reports
        public byte[] GetVesselEncUsageReport(int vesselId, DateTime from, DateTime to)
        {
            // Each byte report hands its server call to GetReportInternal, which runs it on a
            // fresh client; from and to pass through unchanged.
            return GetReportInternal(apiClient => apiClient.GetVesselEncUsageReport(vesselId, from, to));
        }

        /// <summary>
        /// The coordinates format goes to the service as the enum member's name.
        /// </summary>
        public byte[] GetVesselPositionReport(int vesselId, DateTime from, DateTime to, CoordinatesFormatsEnum coordinatesFormat)
        {
            return GetReportInternal(apiClient => apiClient.GetVesselPositionReport(vesselId, from, to, coordinatesFormat.ToString()));
        }

        public byte[] GetVesselLicensedEncReport(int vesselId)
        {
            return GetReportInternal(apiClient => apiClient.GetVesselLicensedEncReport(vesselId));
        }

        public byte[] GetFleetStatusReport(int customerId)
        {
            // Fleet reports take a customer id instead of a vessel id.
            return GetReportInternal(apiClient => apiClient.GetFleetStatusReport(customerId));
        }

        public byte[] GetVesselSubscriptionCertificate(int vesselId)
        {
            return GetReportInternal(apiClient => apiClient.GetVesselSubscriptionCertificate(vesselId));
        }

        public byte[] GetVesselWeeklyNtMReport(int vesselId, int year, int week)
        {
            // Year and week pass through unchecked, so their range is left to the server.
            return GetReportInternal(apiClient => apiClient.GetVesselWeeklyNtMReport(vesselId, year, week));
        }

        /// <summary>
        /// The report stream is copied into a byte array before the client is disposed; null when
        /// no stream came back.
        /// </summary>
        private byte[] GetReportInternal(Func<INavTrackerApiClient, Stream> serverCall)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // serverCall receives the client as INavTrackerApiClient, so any operation that
                // returns a Stream fits here.
                var response = client.ApiCall(serverCall);
                return response?.Data != null ? StreamHelper.StreamToByteArray(response.Data) : null;
            }
        }

        public FleetUpdateStatusReportViewModel GetFleetUpdateStatusReport(int customerId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The fleet reports from here on return view models rather than streams, so they
                // skip GetReportInternal; null when the response is missing.
                return client.ApiCall(apiClient => apiClient.GetFleetUpdateStatusReport(customerId))?.Data;
            }
        }

        public FleetSubscriptionsAndProductsReportViewModel GetFleetSubscriptionsAndProductsReport(int customerId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetFleetSubscriptionsAndProductsReport(customerId))?.Data;
            }
        }

        public FleetAdpAenpReportViewModel GetFleetAdpAenpReport(int customerId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetFleetAdpAenpReport(customerId))?.Data;
            }
        }

        public FleetCostReportViewModel GetFleetCostReport(int customerId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetFleetCostReport(customerId))?.Data;
            }
        }
        #endregion

        #region Portfolio
        public IList<GroupInfoViewModel> GetVesselPortfolio(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Returns the response's Data as the server sent it.
                return client.ApiCall(apiClient => apiClient.GetVesselPortfolio(vesselId)).Data;
            }
        }

        public IList<PaperPortfolioItemModel> GetVesselPaperPortfolio(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetVesselPaperPortfolio(vesselId)).Data;
            }
        }

        public IList<EditedPaperPortfolioItemViewModel> GetVesselEditedPaperPortfolio(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetVesselEditedPaperPortfolio(vesselId)).Data;
            }
        }

        public bool SetVesselPaperPortfolio(int vesselId, List<EditedPaperPortfolioItemViewModel> portfolio)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // True only for a Success status.
                return client.ApiCall(apiClient => apiClient.SetVesselPaperPortfolio(vesselId, portfolio)).Status == ApiResponseStatusEnum.Success;
            }
        }

        /// <summary>
        /// The paper product type goes to the service as its integer value in the calls below.
        /// </summary>
        public IList<CorrectionInfoViewModel> GetPaperProductCorrections(int vesselId, PaperProductTypeEnum productType, string productId, DateTime editionDate)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetPaperProductCorrections(vesselId, (int)productType, productId, editionDate)).Data;
            }
        }

        public IList<PaperProductWithCorrectionsViewModel> GetPaperProductCorrectionsForVessel(int vesselId, PaperProductTypeEnum productType, bool isNotAppliedOnly)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The single product type is wrapped in a one-element list of its integer value,
                // and isNotAppliedOnly goes before it, the reverse of this method's parameter
                // order.
                return client.ApiCall(apiClient => apiClient.GetPaperProductCorrectionsForVessel(vesselId, isNotAppliedOnly, new List<int?> { (int)productType })).Data;
            }
        }

        public IList<PaperProductCorrectionFileViewModel> GetPaperProductCorrectionFiles(int vesselId, PaperProductTypeEnum productType, string productId, DateTime editionDate, int year, int nmNumber)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Same product key as GetPaperProductCorrections, plus year and nmNumber, all
                // passed through unchanged.
                return client.ApiCall(apiClient => apiClient.GetPaperProductCorrectionFiles(vesselId, (int)productType, productId, editionDate, year, nmNumber)).Data;
            }
        }

        public bool SetPaperCorrectionState(int vesselId, PaperProductTypeEnum productType, string productId, DateTime editionDate, int year, int nmNumber, bool isApplied)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // isApplied is sent as the new state of that correction; true only for a Success
                // status.
                return client.ApiCall(apiClient => apiClient.SetPaperCorrectionState(vesselId, (int)productType, productId, editionDate, year, nmNumber, isApplied))
                           .Status == ApiResponseStatusEnum.Success;
            }
        }
        #endregion
    }
}
