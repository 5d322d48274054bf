/*
 * Each public method follows one pattern. It reads CurrentConfiguration.Instance.Mode, picks the
 * offline or the online transport or returns its empty answer, and turns any exception thrown
 * inside its try into a log entry and that same empty answer, which is null, false or NotSet. Out
 * parameters get a value before the try, so they are defined on every path, the catch included.
 * Some methods convert offline answers into the online view models. SetRouteLicensingData2
 * converts the other way through ToRouteLicensingData2. Offline status results are cast to int and
 * count as success from 128 up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.BL.Routes;
using ZalroVan.BL.VesselsData;
using ZalroVan.OfflineTransport;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;
using TrackPoint = ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.TrackPoint;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// Calls of the views and models that go to the transport of the current mode: the NavBox or
    /// NavStick offline, the back end otherwise. Offline, a call that the offline transport has no
    /// counterpart for gives the empty answer. Errors are logged and give the empty answer too.
    /// </summary>
    partial class UserConfigurationManager
    {
        /// <summary>
        /// Notification services and action types that the user follows.
        /// </summary>
        public IList<NotificationServiceInfoViewModel> GetUserNotificationSettings()
        {
            // The mode check is inside the try as well, so a failure while reading the
            // configuration is logged and answered with null like a transport error.
            try
            {
                // A null result therefore stands for offline, for no settings and for a failure
                // alike; a caller can treat all three as "no settings".
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetUserNotificationSettings();
            }
            catch (Exception ex)
            {
                // The user part of the message falls back to <unknown> when no one is signed in,
                // so building the log line does not fail on a null CurrentUser. Every method here
                // logs this way.
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetUserNotificationSettings]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// Gives the names that go with the user's notification settings. It follows the same
        /// offline and error rules as GetUserNotificationSettings.
        /// </summary>
        public NotificationServicesAdditionalInfoViewModel GetNotificationServicesAdditionalInfo()
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetNotificationServicesAdditionalInfo();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetNotificationServicesAdditionalInfo]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// The list is handed over as it is. False stands for offline, a refusal from the back end
        /// or an exception, with no way to tell them apart from the result.
        /// </summary>
        public bool AcknowledgeNotifications(IList<NotificationServiceInfoViewModel> notifications)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                // The back end's own bool is the answer when online.
                return OnlineTransportManager.Instance.CurrentTransport.AcknowledgeNotifications(notifications);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.AcknowledgeNotifications]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return false;
            }
        }

        /// <summary>
        /// The vessel id and the plan id go to the back end together. Offline there is nothing to
        /// activate, so the answer is false.
        /// </summary>
        public bool ActivatePassagePlanForVessel(int vesselId, int passagePlanId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.ActivatePassagePlanForVessel(vesselId, passagePlanId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.ActivatePassagePlanForVessel]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, passagePlanId: {passagePlanId}", ex);
                return false;
            }
        }

        /// <summary>
        /// This mirrors ActivatePassagePlanForVessel, with the same ids, the same offline answer
        /// and the same fields in the log.
        /// </summary>
        public bool DeactivatePassagePlanForVessel(int vesselId, int passagePlanId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.DeactivatePassagePlanForVessel(vesselId, passagePlanId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.DeactivatePassagePlanForVessel]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, passagePlanId: {passagePlanId}", ex);
                return false;
            }
        }

        /// <summary>
        /// Route activation takes the route's id, not a passage plan's. It is online only, like
        /// plan activation.
        /// </summary>
        public bool ActivateRouteForVessel(int vesselId, int routeId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.ActivateRouteForVessel(vesselId, routeId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.ActivateRouteForVessel]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, routeId: {routeId}", ex);
                return false;
            }
        }

        /// <summary>
        /// This mirrors ActivateRouteForVessel.
        /// </summary>
        public bool DeactivateRouteForVessel(int vesselId, int routeId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.DeactivateRouteForVessel(vesselId, routeId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.DeactivateRouteForVessel]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, routeId: {routeId}", ex);
                return false;
            }
        }

        /// <summary>
        /// The format string is passed through unchanged. The overload further down, with an out
        /// fileName, is the one that also serves the offline case.
        /// </summary>
        public byte[] GetRouteExportData(int routeId, string format)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetRouteExportData(routeId, format);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetRouteExportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, routeId: {routeId}, format: {format}", ex);
                return null;
            }
        }

        /// <summary>
        /// Gives the export formats offered online; offline the list is null.
        /// </summary>
        public IList<RouteExportFormatInfoViewModel> GetRouteExportFormatInfos()
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetAvailableRouteExportFormats();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetRouteExportFormatInfos]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// The favourite flag is stored by the back end only, so offline the answer is false and
        /// nothing is kept.
        /// </summary>
        public bool SetVesselFavoriteState(int vesselId, bool isFavorite)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.SetFavoriteStateForVessel(vesselId, isFavorite);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SetVesselFavoriteState]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, isFavorite: {isFavorite}", ex);
                return false;
            }
        }

        /// <summary>
        /// Gives the extra data needed to fill in a noon report for the vessel.
        /// </summary>
        public AdditionalNoonReportInfoViewModel GetAdditionalNoonReportInfo(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetAdditionalNoonReportInfo(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetAdditionalNoonReportInfo]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// The report item is sent as it is; offline it is not queued, and the answer is false.
        /// </summary>
        public bool SendNoonReport(int vesselId, NoonReportItemViewModel noonReportItem)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.SendNoonReport(vesselId, noonReportItem);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SendNoonReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return false;
            }
        }

        /// <summary>
        /// Noon reports of the period, with the coordinates in the user's format for reports.
        /// </summary>
        public NoonReportDataViewModel GetVesselNoonReport(int vesselId, DateTime from, DateTime to)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // The report format is read at call time. A change to the user's coordinate
                // settings therefore applies to the next request without any reload.
                return OnlineTransportManager.Instance.CurrentTransport.GetNoonReportData(vesselId, from, to, CurrentConfiguration.Instance.SettingsToolsState.CoordinatesFormatInReports);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselNoonReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, from: {from}, to: {to}", ex);
                return null;
            }
        }

        /// <summary>
        /// The period bounds pass through unchanged and also appear in the log.
        /// </summary>
        public HistoricSpeedDistributionReportViewModel GetVesselHistoricSpeedDistributionReport(int vesselId, DateTime from, DateTime to)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetHistoricSpeedDistributionReportData(vesselId, from, to);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselHistoricSpeedDistributionReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, from: {from}, to: {to}", ex);
                return null;
            }
        }

        /// <summary>
        /// Fleet reports take a customer id instead of a vessel id. The same offline and error
        /// rules hold for all of them.
        /// </summary>
        public FleetUpdateStatusReportViewModel GetFleetUpdateStatusReport(int customerId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetFleetUpdateStatusReport(customerId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetFleetUpdateStatusReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, customerId: {customerId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Gives the customer's subscriptions and products, as a view model.
        /// </summary>
        public FleetSubscriptionsAndProductsReportViewModel GetFleetSubscriptionsAndProductsReport(int customerId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetFleetSubscriptionsAndProductsReport(customerId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetFleetSubscriptionsAndProductsReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, customerId: {customerId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Gives the fleet report the back end names AdpAenp, for the customer.
        /// </summary>
        public FleetAdpAenpReportViewModel GetFleetAdpAenpReport(int customerId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetFleetAdpAenpReport(customerId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetFleetAdpAenpReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, customerId: {customerId}", ex);
                return null;
            }
        }

        /// <summary>
        /// The answer is a FleetHistoricSpeedDistributionReportViewModel for the customer over the
        /// period, from the transport's GetFleetOperationalReport.
        /// </summary>
        public FleetHistoricSpeedDistributionReportViewModel GetFleetOperationalReport(int customerId, DateTime periodStart, DateTime periodEnd)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetFleetOperationalReport(customerId, periodStart, periodEnd);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetFleetOperationalReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, customerId: {customerId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Fleet noon report of the day, with the coordinates in the user's format for reports.
        /// </summary>
        public FleetNoonReportViewModel GetFleetNoonReport(int customerId, DateTime reportDate)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // The report format follows the same rule as the vessel noon report above.
                return OnlineTransportManager.Instance.CurrentTransport.GetFleetNoonReport(customerId, reportDate, CurrentConfiguration.Instance.SettingsToolsState.CoordinatesFormatInReports);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetFleetNoonReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, customerId: {customerId}, reportDate: {reportDate}", ex);
                return null;
            }
        }

        /// <summary>
        /// Gives the customer's fleet cost report as a view model.
        /// </summary>
        public FleetCostReportViewModel GetFleetCostReport(int customerId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetFleetCostReport(customerId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetFleetCostReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, customerId: {customerId}", ex);
                return null;
            }
        }

        /// <summary>
        /// This asks the transport for the fleet status report of the customer and returns it as
        /// raw bytes.
        /// </summary>
        public byte[] GetVesselStatusReportData(int customerId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetFleetStatusReport(customerId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselStatusReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, customerId: {customerId}", ex);
                return null;
            }
        }

        /// <summary>
        /// fileId is passed as given; the answer describes updates of the ports database.
        /// </summary>
        public PortsDatabaseUpdatesInfoViewModel GetPortDatabaseUpdates(string fileId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetPortDatabaseUpdates(fileId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPortDatabaseUpdates]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, fileId: {fileId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Gives the ports database file named by fileId as raw bytes, or null offline or on error.
        /// </summary>
        public byte[] GetPortsDatabaseFile(string fileId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetPortsDatabaseFile(fileId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPortsDatabaseFile]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, fileId: {fileId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Gives extra details of the vessel, online only.
        /// </summary>
        public VesselAdditionalInfoViewModel GetVesselAdditionalInfo(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselAdditionalInfo(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselAdditionalInfo]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// The configuration object is sent unchanged; only the vessel id goes into the log.
        /// </summary>
        public bool SetVesselNavTvConfiguration(int vesselId, NavTvConfigurationViewModel navTvConfiguration)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.SetVesselNavTvConfiguration(vesselId, navTvConfiguration);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SetVesselNavTvConfiguration]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return false;
            }
        }

        /// <summary>
        /// The image comes back as raw bytes, and null means offline, no image or a failure.
        /// </summary>
        public byte[] GetVesselImage(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselImage(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselImage]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// The bytes are not logged, only the vessel id.
        /// </summary>
        public bool SetVesselImage(int vesselId, byte[] imageBytes)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.SetVesselImage(vesselId, imageBytes);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SetVesselImage]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return false;
            }
        }

        /// <summary>
        /// A null pictureId is passed on as it is. uri and title go to the transport but not into
        /// the log.
        /// </summary>
        public bool SetVesselCrewImage(int vesselId, int? pictureId, string uri, string title)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.SetVesselCrewImage(vesselId, pictureId, uri, title);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SetVesselCrewImage]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, pictureId: {pictureId}", ex);
                return false;
            }
        }

        /// <summary>
        /// This removes a crew image through the transport's DeleteVesselCrewImage, using the
        /// vessel id and the picture id.
        /// </summary>
        public bool DeleteVesselImage(int vesselId, int pictureId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.DeleteVesselCrewImage(vesselId, pictureId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.DeleteVesselImage]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, pictureId: {pictureId}", ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the vessel's weather subscription from the back end.
        /// </summary>
        public WeatherSubscriptionInfoViewModel GetWeatherSubscription(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselWeatherSubscription(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetWeatherSubscription]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Writes the subscription view model back unchanged; false when offline.
        /// </summary>
        public bool SetWeatherSubscription(int vesselId, WeatherSubscriptionInfoViewModel info)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.SetVesselWeatherSubscription(vesselId, info);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SetWeatherSubscription]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return false;
            }
        }

        /// <summary>
        /// The chart and publication portfolio reports differ only in the PaperProductTypeEnum
        /// value passed to the same transport call.
        /// </summary>
        public byte[] GetPaperChartPortfolioReport(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPaperProductPortfolioReport(vesselId, PaperProductTypeEnum.PaperChart);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperChartPortfolioReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public byte[] GetPaperPublicationPortfolioReport(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPaperProductPortfolioReport(vesselId, PaperProductTypeEnum.PaperPublication);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperPublicationPortfolioReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// The correction reports follow the same rule: one transport call, told apart by the paper
        /// product type.
        /// </summary>
        public byte[] GetPaperChartCorrectionReportData(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPaperProductCorrectionReport(vesselId, PaperProductTypeEnum.PaperChart);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperChartCorrectionReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public byte[] GetPaperPublicationCorrectionReportData(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPaperProductCorrectionReport(vesselId, PaperProductTypeEnum.PaperPublication);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperPublicationCorrectionReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public byte[] GetPaperChartWeeklyCorrectionReportData(int vesselId, int year, int week)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // The weekly variant adds year and week to the same correction report call, and
                // both appear in the log.
                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPaperProductCorrectionReport(vesselId, PaperProductTypeEnum.PaperChart, year, week);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperChartWeeklyCorrectionReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, year: {year}, week: {week}", ex);
                return null;
            }
        }

        public byte[] GetPaperPublicationWeeklyCorrectionReportData(int vesselId, int year, int week)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPaperProductCorrectionReport(vesselId, PaperProductTypeEnum.PaperPublication, year, week);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperPublicationWeeklyCorrectionReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, year: {year}, week: {week}", ex);
                return null;
            }
        }

        /// <summary>
        /// This goes to a transport call of its own, which takes only the vessel id.
        /// </summary>
        public byte[] GetPaperChartTPInForceCorrectionReportData(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPaperChartTPInForceCorrectionReport(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperChartTPInForceCorrectionReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// This report has an offline path. The offline call takes no vessel id, so vesselId only
        /// reaches the online call and the log.
        /// </summary>
        public byte[] GetWeeklyNtMReport(int vesselId, int year, int week)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline, only the year and the week decide which report the device returns.
                    return OfflineTransportManager.Instance.CurrentTransport.GetWeeklyNtMReport(year, week);
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselWeeklyNtMReport(vesselId, year, week);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetWeeklyNtMReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, year: {year}, week: {week}", ex);
                return null;
            }
        }

        /// <summary>
        /// The purchase order text is sent with the vessel id and the order id; the text itself is
        /// not logged.
        /// </summary>
        public bool SetVesselOrderPo(int vesselId, int orderId, string po)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.SetVesselOrderPo(vesselId, orderId, po);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SetVesselOrderPo]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, orderId: {orderId}", ex);
                return false;
            }
        }

        /// <summary>
        /// Gives the data the quotation tool needs, online only.
        /// </summary>
        public QuotationToolInformationViewModel GetQuotationToolInformation()
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetQuotationToolInformation();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetQuotationToolInformation]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// The basket file and CSV file quotations take their own parameter objects and both return
        /// GetQuotationResultViewModel.
        /// </summary>
        public GetQuotationResultViewModel GetQuotationForBasketFile(QuotationParametersForBasketFileViewModel parameters)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetQuotationForBasketFile(parameters);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetQuotationForBasketFile]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        public GetQuotationResultViewModel GetQuotationForCsvFile(QuotationParametersForCsvFileViewModel parameters)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetQuotationForCsvFile(parameters);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetQuotationForCsvFile]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// The route quotation goes to GetQuotationForRouteFiles and has a result type of its own.
        /// </summary>
        public GetRoutesQuotationResultViewModel GetRoutesQuotation(QuotationParametersForRoutesViewModel parameters)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetQuotationForRouteFiles(parameters);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetRoutesQuotation]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// The request is passed unchanged and the report comes back as raw bytes.
        /// </summary>
        public byte[] GetQuotationReport(QuotationReportBaseRequest request)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetQuotationReport(request);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetQuotationReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// Lists the subscription services open to the vessel.
        /// </summary>
        public IList<ProductSubscriptionServiceShortInfoViewModel> GetVesselProductSubscriptionServiceInfos(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetAvailableProductSubscriptionServicesByVessel(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselProductSubscriptionServiceInfos]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Gives the full detail of one subscription service for the vessel.
        /// </summary>
        public ProductSubscriptionServiceFullInfoViewModel GetVesselProductSubscriptionServiceFullInfo(int vesselId, int subscriptionServiceId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselProductSubscriptionServiceFullInfo(vesselId, subscriptionServiceId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselProductSubscriptionServiceFullInfo]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, subscriptionServiceId: {subscriptionServiceId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Notifications of the given services since <paramref name="from"/>; timestamp is the
        /// server's time of this answer, to ask from next time (from itself when there is none).
        /// </summary>
        public IList<NotificationServiceInfoViewModel> GetLatestNotifications(DateTime from, IList<NotificationServiceInfoViewModel> services, out DateTime timestamp)
        {
            // timestamp is set before the try, so it equals from on the offline path, on an
            // exception and on a null answer. Fed back as the next from, it does not move past
            // notifications that were never received.
            timestamp = from;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                var latestNotifications = OnlineTransportManager.Instance.CurrentTransport.GetLatestNotifications(from, services);
                // A non-null answer gives its Timestamp, and a null answer or a null Timestamp
                // leaves from. The timestamp moves on even when Notifications is null, as long as
                // the answer itself is not null.
                timestamp = latestNotifications?.Timestamp ?? from;
                return latestNotifications?.Notifications;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetLatestNotifications]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, from: {from}", ex);
                return null;
            }
        }

        /// <summary>
        /// AIS targets seen by the vessel in the six hours up to <paramref name="to"/>.
        /// </summary>
        public IList<TargetViewModel> GetAisDatas(int vesselId, DateTime to)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // The window is fixed at six hours ending at to. For example, a to of 12:00 asks
                // for the targets seen from 06:00 to 12:00.
                return OnlineTransportManager.Instance.CurrentTransport.GetAllTargetsByVessel(vesselId, to.AddHours(-6), to);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetAisDatas]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, to: {to}", ex);
                return null;
            }
        }

        /// <summary>
        /// The track of an AIS target seen by the vessel, from <paramref name="from"/> to
        /// <paramref name="to"/>.
        /// </summary>
        public IList<TrackPoint> GetTargetTrack(int vesselId, int mmsi, DateTime from, DateTime to)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // The target is identified by mmsi within the vessel's data, and both bounds pass
                // through unchanged.
                return OnlineTransportManager.Instance.CurrentTransport.GetTargetTrack(vesselId, mmsi, from, to);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetTargetTrack]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, mmsi: {mmsi}, from: {from}, to: {to}", ex);
                return null;
            }
        }

        #region Routes and passage plans

        /// <summary>
        /// The vessel's routes. Online they come without waypoints, which RouteModel loads when it
        /// needs them.
        /// </summary>
        public List<RouteModel> GetVesselRoutes(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline, every route on the device is wrapped, whatever vesselId is, and a
                    // null list stays null.
                    return OfflineTransportManager.Instance.CurrentTransport.GetRoutes()?.Select(r => new RouteModel(r)).ToList();
                }

                // Online, each route from the list is converted by RouteFullInfoModel.ToRoute,
                // wrapped in a FullRoute and then in a RouteModel.
                return OnlineTransportManager.Instance.CurrentTransport.GetRoutes(vesselId)?
                    .Select(r => new RouteModel(new FullRoute(RouteFullInfoModel.ToRoute(r))))
                    .ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselRoutes]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// The route with its waypoints: a vessel's route by its id, a passage plan's route by the
        /// plan's id.
        /// </summary>
        public IRoute GetRoute(int routeId, RouteType routeType)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline ignores routeType. The route is found by ID among all the device's
                    // routes, and the answer is null when none matches.
                    return OfflineTransportManager.Instance.CurrentTransport.GetRoutes()?.FirstOrDefault(r => r.ID == routeId);
                }

                // For PassagePlanRoute the id is taken as a passage plan id. The same number means
                // a different object depending on routeType.
                var route = RouteType.PassagePlanRoute == routeType
                    ? OnlineTransportManager.Instance.CurrentTransport.GetPassagePlanRouteFullInfo(routeId)
                    : OnlineTransportManager.Instance.CurrentTransport.GetRouteFullInfo(routeId);
                // routeType is copied onto the model, and a null answer from the back end gives
                // null.
                return route == null ? null : new RouteFullInfoModel(route) { RouteType = routeType };
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetRoute]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, routeId: {routeId}, routeType: {routeType}", ex);
                return null;
            }
        }

        /// <summary>
        /// The vessel's passage plans, without their routes, which load by plan id when needed.
        /// </summary>
        public List<IPassagePlanInfo> GetVesselPassagePlans(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // Nullable fields of the back-end model become defaults: a missing Id becomes 0,
                // and a missing date becomes default(DateTime), which is DateTime.MinValue.
                return OnlineTransportManager.Instance.CurrentTransport.GetPassagePlans(vesselId)?
                    .Select(p => (IPassagePlanInfo)new BL.Routes.PassagePlanInfo(new PortalService.PassagePlanInfo
                    {
                        Id = p.Id.GetValueOrDefault(),
                        Name = p.Name,
                        CreationDate = p.CreationDate.GetValueOrDefault(),
                        DepartureTime = p.DepartureTime.GetValueOrDefault(),
                        ArrivalTime = p.ArrivalTime.GetValueOrDefault()
                    }))
                    .ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselPassagePlans]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// The passage plan with its route and its PDF.
        /// </summary>
        public IPassagePlan GetPassagePlan(int passagePlanId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // The plan is fetched first. When it is missing, the route is never requested.
                var passagePlan = OnlineTransportManager.Instance.CurrentTransport.GetPassagePlanFullInfo(passagePlanId);
                if (passagePlan == null)
                {
                    return null;
                }

                // The route comes from a second call with the same passage plan id and is
                // converted by ToRoute before it is put into the details, together with the plan's
                // PDF.
                var route = OnlineTransportManager.Instance.CurrentTransport.GetPassagePlanRouteFullInfo(passagePlanId);
                return new PassagePlan(new PassagePlanDetails
                {
                    Id = passagePlan.Id.GetValueOrDefault(),
                    Name = passagePlan.Name,
                    CreationDate = passagePlan.CreationDate.GetValueOrDefault(),
                    DepartureTime = passagePlan.DepartureTime.GetValueOrDefault(),
                    ArrivalTime = passagePlan.ArrivalTime.GetValueOrDefault(),
                    DeparturePort = passagePlan.DeparturePort,
                    ArrivalPort = passagePlan.ArrivalPort,
                    PassagePlanPdf = passagePlan.PassagePlanPdf,
                    Route = RouteFullInfoModel.ToRoute(route)
                });
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPassagePlan]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, passagePlanId: {passagePlanId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Saves the route: offline on the device; online as a route file, which replaces the
        /// route when it has an id and is imported for the vessel when it is new.
        /// </summary>
        public bool SaveRoute(int vesselId, IRoute route, List<int> routeIds)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // The device's status value is cast to int, and 128 or above counts as
                    // success. The other offline methods that return a status use the same
                    // threshold.
                    return 128 <= (int)OfflineTransportManager.Instance.CurrentTransport.SaveRoute(route, routeIds);
                }

                // Online, the route travels as a file: its name plus ".route", with the bytes
                // produced by RouteTelrovelWriter.
                var fileName = route.Name + ".route";
                var data = RouteTelrovelWriter.SerializeRouteToArray(route);
                // A positive ID replaces an existing route, and 0 or below imports it as new for
                // the vessel. For example, ID 42 calls UpdateRoute(42, …), and ID 0 calls
                // ImportRoutes(vesselId, …).
                var result = 0 < route.ID
                    ? OnlineTransportManager.Instance.CurrentTransport.UpdateRoute(route.ID, fileName, data)
                    : OnlineTransportManager.Instance.CurrentTransport.ImportRoutes(vesselId, fileName, data);
                // Success needs an answer whose ErrorMessage is null or empty. The ids given to a
                // newly imported route are not passed back.
                return result != null && string.IsNullOrEmpty(result.ErrorMessage);
            }
            catch (Exception ex)
            {
                // route?.ID keeps the log line from failing when route itself is null.
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SaveRoute]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, routeId: {route?.ID}", ex);
                return false;
            }
        }

        public bool DeleteRoute(int routeId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // This uses the same threshold as SaveRoute's offline path.
                    return 128 <= (int)OfflineTransportManager.Instance.CurrentTransport.DeleteRoute(routeId);
                }

                // The back end's bool is returned unchanged.
                return OnlineTransportManager.Instance.CurrentTransport.DeleteRoute(routeId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.DeleteRoute]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, routeId: {routeId}", ex);
                return false;
            }
        }

        /// <summary>
        /// Ids of the routes imported from the file; errorMessage tells why none were.
        /// </summary>
        public List<int> ImportRoutes(int vesselId, string fileName, byte[] data, out string errorMessage)
        {
            // errorMessage stays null unless a transport supplies one. After an exception it is
            // null while the result is null too.
            errorMessage = null;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // The offline import returns its error text as its return value and also fills
                    // a second out value, which is thrown away here.
                    errorMessage = OfflineTransportManager.Instance.CurrentTransport.ImportRoutes(fileName, data, out var importedRouteIds, out _);
                    return importedRouteIds;
                }

                var result = OnlineTransportManager.Instance.CurrentTransport.ImportRoutes(vesselId, fileName, data);
                errorMessage = result?.ErrorMessage;
                // A null answer or null RouteIds gives null; otherwise the ids are copied into a
                // new list.
                return result?.RouteIds?.ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.ImportRoutes]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, fileName: {fileName}", ex);
                return null;
            }
        }

        public byte[] GetRouteExportData(int routeId, out string fileName)
        {
            // fileName is null unless a transport fills it, so it is null after an exception.
            fileName = null;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline and online both name the file through their own out parameter.
                    return OfflineTransportManager.Instance.CurrentTransport.GetRouteExportData(routeId, out fileName);
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetRouteExportData(routeId, out fileName);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetRouteExportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, routeId: {routeId}", ex);
                return null;
            }
        }

        #endregion

        #region Products, quotations and route licensing

        /// <summary>
        /// Products covering the polygons, less those for which isProductInOrder is true.
        /// </summary>
        public List<GroupOnRouteViewModel> GetProductsForRectangle(int vesselId, List<string> polygons, GroupInfoViewModel[] groups, Func<ProductCatalog.Product.Key, bool> isProductInOrder, out string currency)
        {
            // currency is null unless an answer arrives, including on the offline path, which has
            // no product search.
            currency = null;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // The polygons are sent as an array, together with the groups, to the back end's
                // polygon search.
                var result = OnlineTransportManager.Instance.CurrentTransport.GetProductsForPolygons(vesselId, polygons.ToArray(), groups);
                currency = result?.Currency;
                // currency is taken from the answer before the filtering, and a null answer leaves
                // both currency and the result null.
                return result == null ? null : GetFilteredGroupsOnRoute(result.Groups, isProductInOrder);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetProductsForRectangle]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Prices of the products; traceTag names the caller in the log.
        /// </summary>
        public List<GroupOnRouteViewModel> GetQuotationForProducts(int vesselId, List<ProductKeyViewModel> products, string traceTag, out string currency)
        {
            currency = null;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // The offline quotation sets currency through its own out parameter and
                    // returns the groups directly.
                    var groups = OfflineTransportManager.Instance.CurrentTransport.GetQuotationForProducts(products.ToArray(), out currency);
                    // Quoted products are converted without a filter, so no product is left out.
                    return groups == null ? null : GetFilteredGroupsOnRoute(groups, null);
                }

                var result = OnlineTransportManager.Instance.CurrentTransport.GetQuotationForProducts(vesselId, products);
                currency = result?.Currency;
                return result == null ? null : GetFilteredGroupsOnRoute(result.Groups, null);
            }
            catch (Exception ex)
            {
                // traceTag is used only here, to tell callers apart in the log.
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetQuotationForProducts]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, trace: {traceTag}", ex);
                return null;
            }
        }

        /// <summary>
        /// Products of a basket file, less those for which isProductInOrder is true.
        /// </summary>
        public List<GroupOnRouteViewModel> GetProductsFromBasketContent(int vesselId, string basketContent, Func<ProductCatalog.Product.Key, bool> isProductInOrder, out string currency)
        {
            currency = null;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // The basket content is sent to the back end as text, and the answer is filtered
                // like the polygon search.
                var result = OnlineTransportManager.Instance.CurrentTransport.GetProductsFromBasketContent(vesselId, basketContent);
                currency = result?.Currency;
                return result == null ? null : GetFilteredGroupsOnRoute(result.Groups, isProductInOrder);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetProductsFromBasketContent]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// True with the route's licensing data, false when there is none, null on error.
        /// </summary>
        public bool? GetRouteLicensingData(int vesselId, int routeId, out RouteLicensingDataViewModel licensingData)
        {
            // licensingData is null in every case that does not give true. For example, a
            // transport that answers with nothing gives false and null, and an exception gives
            // null and null.
            licensingData = null;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline asks for a batch of one route id, keeps the first entry and wraps it
                    // in the online view model; vesselId plays no part.
                    var data = OfflineTransportManager.Instance.CurrentTransport.GetRoutesLicensingData(new[] { routeId })?.FirstOrDefault();
                    licensingData = data == null ? null : new RouteLicensingDataViewModel(data);
                }
                else
                {
                    licensingData = OnlineTransportManager.Instance.CurrentTransport.GetRouteLicensingData(vesselId, routeId);
                }

                // The result is true exactly when data was found on either path.
                return licensingData != null;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetRouteLicensingData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, routeId: {routeId}", ex);
                return null;
            }
        }

        public bool SetRouteLicensingData2(RouteLicensingDataViewModel licensingData)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline, the view model is first turned into the device's form, and the
                    // status is judged by the same threshold as SaveRoute.
                    return 128 <= (int)OfflineTransportManager.Instance.CurrentTransport.SetRouteLicensingData2(ToRouteLicensingData2(licensingData));
                }

                // Online, the view model is sent unchanged to the transport's
                // SetRouteLicensingData.
                return OnlineTransportManager.Instance.CurrentTransport.SetRouteLicensingData(licensingData);
            }
            catch (Exception ex)
            {
                // licensingData?.RouteId lets the log line be written even for a null argument.
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SetRouteLicensingData2]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, routeId: {licensingData?.RouteId}", ex);
                return false;
            }
        }

        /// <summary>
        /// Products along the route with their prices, by the licensing data set for it.
        /// </summary>
        public List<GroupOnRouteViewModel> GetRouteQuotation3(int routeId, out string currency)
        {
            currency = null;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline and online both take only the route id, and both results are
                    // converted without a filter.
                    var groups = OfflineTransportManager.Instance.CurrentTransport.GetRouteQuotation3(routeId, out currency);
                    return groups == null ? null : GetFilteredGroupsOnRoute(groups, null);
                }

                // The online call is GetRouteQuotation, and currency comes from its answer.
                var result = OnlineTransportManager.Instance.CurrentTransport.GetRouteQuotation(routeId);
                currency = result?.Currency;
                return result == null ? null : GetFilteredGroupsOnRoute(result.Groups, null);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetRouteQuotation3]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, routeId: {routeId}", ex);
                return null;
            }
        }

        #endregion

        #region Orders

        /// <summary>
        /// The product groups and types that the vessel may order.
        /// </summary>
        public ProductCategoriesAvailableForOrderingViewModel GetProductCategoriesAvailableForOrdering(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // The offline call takes no vessel id, so the device's categories come back
                    // whatever vesselId is.
                    return OfflineTransportManager.Instance.CurrentTransport.GetProductCategoriesAvailableForOrdering();
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetProductCategoriesAvailableForOrdering(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetProductCategoriesAvailableForOrdering]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public List<OrderInformationShortViewModel> GetOrdersInformationForVessel(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline, the device lists its own orders, and vesselId is ignored.
                    return OfflineTransportManager.Instance.CurrentTransport.GetOrdersInformation();
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetOrdersInformationForVessel(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetOrdersInformationForVessel]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public OrderInformationFullViewModel GetOrderFullInformation(int vesselId, int orderId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline finds the order by its id alone.
                    return OfflineTransportManager.Instance.CurrentTransport.GetOrderInformation(orderId);
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetOrderFullInformation(vesselId, orderId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetOrderFullInformation]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, orderId: {orderId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Registers the order; offline the NavBox orders the licences of the routes at once, and
        /// its answer, with the chart update status, comes back in the back end's shape.
        /// </summary>
        public OrderRegistrationStatus RegisterOrder(int vesselId, OrderingInformation orderingInfo)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // The out values of the offline call are read only when status is not null.
                    int orderId;
                    ModificationResultEnum chartUpdateStatus;
                    // Route ids arrive as nullable values. Empty ones are dropped, so [3, null, 7]
                    // becomes [3, 7], and a null list stays null.
                    var status = OfflineTransportManager.Instance.CurrentTransport.RegisterOrderForRoutes(orderingInfo.Groups, orderingInfo.QcOpArea,
                        orderingInfo.RouteIds?.Where(id => id.HasValue).Select(id => id.Value).ToArray(), out orderId, out chartUpdateStatus);
                    // The status and the chart update status are passed as their ToString text,
                    // with the order id the device gave.
                    return status == null ? null : new OrderRegistrationStatus(status.ToString(), chartUpdateStatus.ToString(), orderId);
                }

                return OnlineTransportManager.Instance.CurrentTransport.RegisterOrder(vesselId, orderingInfo);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.RegisterOrder]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Approval is the back end's; offline there is none.
        /// </summary>
        public ModificationResultEnum ApproveOrder(int vesselId, int orderId, out string message)
        {
            // message stays null offline and after an exception.
            message = null;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // NotSet is the empty answer both offline and on an exception.
                    return ModificationResultEnum.NotSet;
                }

                return OnlineTransportManager.Instance.CurrentTransport.ApproveOrder(vesselId, orderId, out message);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.ApproveOrder]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, orderId: {orderId}", ex);
                return ModificationResultEnum.NotSet;
            }
        }

        /// <summary>
        /// Has the back end mail the order's reports to the vessel; offline there is no mail.
        /// </summary>
        public bool SendOrderReportsToVesselMail(int vesselId, int orderId)
        {
            // Offline the answer is false, and no mail is sent.
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.SendOrderReportsToVesselMail(vesselId, orderId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SendOrderReportsToVesselMail]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, orderId: {orderId}", ex);
                return false;
            }
        }

        /// <summary>
        /// Unlike ApproveOrder, this returns a bool. False and a null message cover offline and
        /// failure alike.
        /// </summary>
        public bool RejectOrder(int vesselId, int orderId, out string message)
        {
            message = null;
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.RejectOrder(vesselId, orderId, out message);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.RejectOrder]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, orderId: {orderId}", ex);
                return false;
            }
        }

        #endregion

        #region Portfolios and paper corrections

        /// <summary>
        /// The vessel's licensed products. Online each product's licence details are its attributes
        /// named like the properties of PortfolioProductInfo.
        /// </summary>
        public List<PortfolioGroupInfo> GetVesselPortfolio(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline, the device's portfolio groups are copied into a list, and vesselId
                    // is not used.
                    return OfflineTransportManager.Instance.CurrentTransport.GetVesselPortfolio()?.ToList();
                }

                // Null Types or Products stay null rather than empty. Licence details are read
                // with p.GetValue by property name and cast directly, so a value of another type
                // throws, and the catch turns the whole portfolio into null. A missing IsExpired
                // counts as false. Status is read only when it is a JSON object and becomes a
                // string-to-int dictionary; otherwise it is null.
                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPortfolio(vesselId)?
                    .Select(g => new PortfolioGroupInfo
                    {
                        GroupCode = g.GroupCode,
                        Types = g.Types?.Select(t => new PortfolioTypeInfo
                        {
                            TypeCode = t.TypeCode,
                            Products = t.Products?.Select(p => new PortfolioProductInfo
                            {
                                ProductCode = p.ProductCode,
                                EditionDate = p.EditionDate,
                                StartDate = (DateTime?)p.GetValue(nameof(PortfolioProductInfo.StartDate)),
                                ExpiryDate = (DateTime?)p.GetValue(nameof(PortfolioProductInfo.ExpiryDate)),
                                IsPays = (bool?)p.GetValue(nameof(PortfolioProductInfo.IsPays)),
                                IsExpired = (bool?)p.GetValue(nameof(PortfolioProductInfo.IsExpired)) ?? false,
                                IsRenewable = (bool?)p.GetValue(nameof(PortfolioProductInfo.IsRenewable)),
                                Status = (p.GetValue(nameof(PortfolioProductInfo.Status)) as Newtonsoft.Json.Linq.JObject)?.ToObject<Dictionary<string, int>>()
                            }).ToArray()
                        }).ToArray()
                    })
                    .ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselPortfolio]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public IEnumerable<PaperPortfolioItemModel> GetPaperPortfolio(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // The transport is held in a local so that the portfolio and the corrections
                    // of each item come from the same instance.
                    var transport = OfflineTransportManager.Instance.CurrentTransport;
                    return transport.GetPaperPortfolio()?.Select(i =>
                    {
                        // The device has the corrections of the products it got from the server.
                        var corrections = transport.GetPaperCorrections(i.ProductId, (PaperProductTypeEnum)i.ProductType, i.EditionDate);
                        // The latest applied one, ordered as the corrections models order them.
                        var last = corrections?.Where(c => c.DateApplied != null).OrderBy(c => c.PublicationYear)
                            .ThenBy(c => c.PublicationWeekNumber).ThenBy(c => c.NmNumber).LastOrDefault();
                        // IsNotSynchronized is true when the device has no corrections list for
                        // the item, and IsUpToDate is then null. Otherwise IsUpToDate is true only
                        // when every correction has a DateApplied, which includes an empty list.
                        // For example, applied corrections in weeks 10 and 12 of one year, with
                        // none unapplied, give IsUpToDate true and week 12 as the last.
                        return new PaperPortfolioItemModel
                        {
                            ProductId = i.ProductId,
                            ProductType = i.ProductType,
                            PaperProductTypeId = i.PaperProductTypeId,
                            EditionDate = i.EditionDate,
                            InitialCorrectionWeek = i.InitialCorrectionWeek,
                            InitialCorrectionYear = i.InitialCorrectionYear,
                            IsNotSynchronized = corrections == null,
                            IsUpToDate = corrections?.All(c => c.DateApplied != null),
                            LastAppliedCorrectionNumber = last?.NmNumber,
                            LastAppliedCorrectionWeek = last?.PublicationWeekNumber,
                            LastAppliedCorrectionYear = last?.PublicationYear
                        };
                    }).ToList();
                }

                // Online, the transport's sequence is returned as it is.
                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPaperPortfolio(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperPortfolio]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public IEnumerable<EditedPaperPortfolioItemViewModel> GetEditedPaperPortfolio(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline items are copied field by field into the online view model's
                    // constructor, including shipping, on-board, status and cancel data.
                    return OfflineTransportManager.Instance.CurrentTransport.GetPaperPortfolio()?.Select(i => new EditedPaperPortfolioItemViewModel(
                        i.ProductId, i.ProductType, i.PaperProductTypeId, i.EditionDate, i.InitialCorrectionWeek, i.InitialCorrectionYear,
                        i.ShippedOn, i.OnBoardTime, i.Status, i.IsCancelled)).ToList();
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselEditedPaperPortfolio(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetEditedPaperPortfolio]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public bool SavePaperProductsPortfolio(int vesselId, List<EditedPaperPortfolioItemViewModel> portfolio)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Each missing value of the view model becomes its type's default for the
                    // device. The result is judged by the same status threshold as SaveRoute.
                    return 128 <= (int)OfflineTransportManager.Instance.CurrentTransport.SavePaperProductsPortfolio(portfolio.Select(i => new EditedPaperPortfolioItem
                    {
                        ProductId = i.ProductId,
                        ProductType = i.ProductType.GetValueOrDefault(),
                        PaperProductTypeId = i.PaperProductTypeId.GetValueOrDefault(),
                        EditionDate = i.EditionDate.GetValueOrDefault(),
                        InitialCorrectionWeek = i.InitialCorrectionWeek,
                        InitialCorrectionYear = i.InitialCorrectionYear,
                        ShippedOn = i.ShippedOn.GetValueOrDefault(),
                        OnBoardTime = i.OnBoardTime.GetValueOrDefault(),
                        Status = i.Status.GetValueOrDefault(),
                        IsCancelled = i.IsCancelled.GetValueOrDefault()
                    }).ToList());
                }

                // Online, the edited list is sent unchanged.
                return OnlineTransportManager.Instance.CurrentTransport.SetVesselPaperPortfolio(vesselId, portfolio);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SavePaperProductsPortfolio]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return false;
            }
        }

        /// <summary>
        /// Corrections of one paper product edition; offline ones come in the online shape.
        /// </summary>
        public IList<CorrectionInfoViewModel> GetPaperCorrections(int vesselId, string productId, PaperProductTypeEnum productType, DateTime? editionDate)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Offline corrections are copied into the online view model. Type is the
                    // CorrectionTypeEnum name of the device's number.
                    return OfflineTransportManager.Instance.CurrentTransport.GetPaperCorrections(productId, productType, editionDate)?.Select(c => new CorrectionInfoViewModel
                    {
                        Year = c.Year,
                        PublicationYear = c.PublicationYear,
                        PublicationWeekNumber = c.PublicationWeekNumber,
                        NmNumber = c.NmNumber,
                        IsCancelled = c.IsCancelled,
                        DateApplied = c.DateApplied,
                        // By number: the portal spells Miscellanious, the online enum Miscellaneous.
                        Type = ((CorrectionTypeEnum)c.Type).ToString()
                    }).ToList();
                }

                // A missing editionDate goes online as default(DateTime). The online call takes
                // productType before productId, the reverse of the offline call.
                return OnlineTransportManager.Instance.CurrentTransport.GetPaperProductCorrections(vesselId, productType, productId, editionDate.GetValueOrDefault());
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetPaperCorrections]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, productId {productId}", ex);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Saves the vessel's speed ranges, by which its track is coloured.
        /// </summary>
        public bool SaveSpeedRange(int vesselId, ISpeedRangeInfo speedRangeInfo)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    // Speed ranges are saved online only; offline the answer is false.
                    return false;
                }

                // The view model is built from the interface: the vessel id, the active flag, and
                // each range's start and colour. A null RangeItems stays null.
                return OnlineTransportManager.Instance.CurrentTransport.SetSpeedRangeInfoForVessel(new SpeedRangeInfoViewModel(
                    vesselId,
                    speedRangeInfo.IsActive,
                    speedRangeInfo.RangeItems?.Select(i => new SpeedRangeItemViewModel(i.RangeStart, i.RangeColor)).ToList()));
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.SaveSpeedRange]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return false;
            }
        }

        /// <summary>
        /// The device's form of the licensing data (the reverse of the view model's constructor).
        /// </summary>
        private static RouteLicensingData2 ToRouteLicensingData2(RouteLicensingDataViewModel licensingData)
        {
            // One key converter serves both product lists, so both map the code, type, group and
            // edition the same way.
            Func<ProductKeyViewModel, ProductKey> toProductKey = k => new ProductKey
            {
                ProductCode = k.ProductCode,
                ProductTypeCode = k.ProductTypeCode,
                ProductGroupCode = k.ProductGroupCode,
                Edition = k.Edition
            };

            // A missing RouteId or CorridorWidth becomes its type's default, and null lists stay
            // null. Attributes are copied into new dictionaries, where a duplicate key throws; the
            // catch of SetRouteLicensingData2 turns that into false.
            return new RouteLicensingData2
            {
                RouteId = licensingData.RouteId.GetValueOrDefault(),
                CorridorWidth = licensingData.CorridorWidth.GetValueOrDefault(),
                AdditionalProducts = licensingData.AdditionalProducts?.Select(toProductKey).ToArray(),
                ExcludedProducts = licensingData.ExcludedProducts?.Select(toProductKey).ToArray(),
                GroupInfo = licensingData.GroupInfo?.Select(g => new GroupInfo(g.GroupCode)
                {
                    Attrubutes = g.Attributes?.ToDictionary(a => a.Key, a => a.Value),
                    Types = g.Types?.Select(t => new TypeInfo(t.TypeCode)
                    {
                        Attrubutes = t.Attributes?.ToDictionary(a => a.Key, a => a.Value)
                    }).ToArray()
                }).ToArray()
            };
        }
    }
}
