/*
 * Wraps calls to the navtracker back-end REST API for vessel tracks, latest positions,
 * destinations, report files, invoices, speed and noon reports, and vessel costs. Each method
 * builds a fresh NavTrackerApiClient from the shared fields _navTrackerApiAddress, _tokenProvider
 * and _clientHandler plus a new RestApiResponseHandler, runs one request through client.ApiCall,
 * and disposes the client when its using block ends. Most methods return the response Data
 * unchanged. AddVesselTrackDummyPoints and SendNoonReport instead turn the response Status into a
 * bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.OnlineTransport
{
    internal partial class NavtrackerBackEndApiTransport : IOnlineTransport
    {
        /// <summary>
        /// Return all vessels info that have too long track legs
        /// </summary>
        public TooLongTrackLegInfoResponse GetTooLongLegsInfo()
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                // Only Data is returned; the response Status and Message are not examined here.
                return client.ApiCall(apiClient => apiClient.GetTooLongTracksInfo()).Data;
            }
        }

        /// <summary>
        /// Add dummy points to vessel track
        /// </summary>
        /// <param name="dummyPointsViewModels">Array of routes. Each route contain dummy line segments coordinates</param>
        /// <param name="message">response message</param>
        public bool AddVesselTrackDummyPoints(int vesselId, TrackLegInfoWithDummyPointsViewModel[] dummyPointsViewModels, out string message)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                var result = client.ApiCall(apiClient => apiClient.AddDummyPoints(vesselId, dummyPointsViewModels));
                // Any status other than Success counts as failure, and the server's Message is
                // passed out so the caller can see why. On success, message is set to null because
                // an out parameter must be assigned on every path.
                if (result.Status != ApiResponseStatusEnum.Success)
                {
                    message = result.Message;
                    return false;
                }
                message = null;
                return true;
            }
        }

        /// <summary>
        /// Return last position for each requested vessel, or all vessel latest positions if parameter <paramref name="vesselIds"/> is null
        /// </summary>
        public IList<VesselLatestPositionViewModel> GetLatestPositionsForVessels(int[] vesselIds)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                                                        new TokenCredentials(_tokenProvider),
                                                        _clientHandler,
                                                        new RestApiResponseHandler()))
            {
                // vesselIds is converted to a nullable-int list, e.g. [3, 7] becomes {3, 7}. A
                // null array stays null through the null-conditional, which requests every vessel,
                // while an empty array becomes an empty list rather than null.
                var result = client.ApiCall(apiClient => apiClient.GetLatestPositionsForVessels(
                        new LatestPositionsForVesselsRequest(vesselIds?.Select(x => (int?)x).ToList())));
                return result.Data;
            }
        }

        /// <summary>
        /// Return track data for certain vessel, the time span is required
        /// </summary>
        /// <param name="from">Start of time span</param>
        /// <param name="to">End of time span</param>
        public IList<TrackPoint> GetVesselTrack(int vesselId, DateTime from, DateTime to)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                // from and to are forwarded unchanged; nothing here checks that from precedes to.
                var response = client.ApiCall(apiClient => apiClient.GetVesselTrack(vesselId, from, to));
                return response.Data;
            }
        }

        /// <summary>
        /// Return latest information about selected vessel destination and ETA according requested datetime
        /// </summary>
        public Destination GetVesselLatestDestination(int vesselId, DateTime timestamp)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                // timestamp is passed straight through, so choosing the point in time is left
                // entirely to the caller.
                var response = client.ApiCall(apiClient => apiClient.GetVesselLatestDestination(vesselId, timestamp));
                return response.Data;
            }
        }

        /// <summary>
        /// Return all uploaded report files for the vessel
        /// </summary>
        public IList<AdditionalReportMetaInfoViewModel> GetReportFileShortInfos(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                // Only metadata comes back here; report contents are downloaded separately through
                // GetReportFileDataByVessel.
                var response = client.ApiCall(apiClient => apiClient.GetAvailableAdditionalReportsMetaInfosByVessel(vesselId));
                return response.Data;
            }
        }

        /// <summary>
        /// Returns report data for certain vessel
        /// </summary>
        public byte[] GetReportFileDataByVessel(int vesselId, int reportId, out string fileName)
        {
            // result is declared outside the using block so the stream can be copied while the
            // client is still alive and returned after it is disposed.
            byte[] result;
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                var response = client.ApiCall(apiClient => apiClient.GetAdditionalReport(vesselId, reportId));
                // Data is a pair in which Item1 is the content stream and Item2 the file name. The
                // null-conditionals leave fileName null when either the response or its Data is
                // missing.
                fileName = response?.Data?.Item2;
                // The stream is copied into a byte array before the client is disposed. A missing
                // stream yields null rather than an exception.
                result = response?.Data?.Item1 != null ? StreamHelper.StreamToByteArray(response.Data.Item1) : null;
            }
            return result;
        }

        /// <summary>
        /// Returns invoice data for requested vessel
        /// </summary>
        public byte[] GetInvoiceReportDataByVessel(int vesselId, int invoiceId)
        {
            // result starts as null, so a response without Data makes the method return null.
            byte[] result = null;
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                var response = client.ApiCall(apiClient => apiClient.GetInvoiceReport(vesselId, invoiceId));
                if (response?.Data != null)
                    result = StreamHelper.StreamToByteArray(response.Data);
            }
            return result;
        }

        /// <summary>
        /// Fetches a vessel's historic speed distribution between from and to. The null-conditional
        /// on the ApiCall result returns null instead of throwing when ApiCall yields nothing.
        /// </summary>
        public HistoricSpeedDistributionReportViewModel GetHistoricSpeedDistributionReportData(int vesselId, DateTime from, DateTime to)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetHistoricSpeedDistributionReport(vesselId, from, to))?.Data;
            }
        }

        /// <summary>
        /// Fetches noon report data for one vessel over a time span, with coordinates rendered in
        /// the requested format.
        /// </summary>
        public NoonReportDataViewModel GetNoonReportData(int vesselId, DateTime from, DateTime to, CoordinatesFormatsEnum coordinatesFormat)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                // The enum is sent as its member name through ToString, so renaming a
                // CoordinatesFormatsEnum member changes the string the server receives.
                return client.ApiCall(apiClient => apiClient.GetVesselNoonReport(vesselId, from, to, coordinatesFormat.ToString()))?.Data;
            }
        }

        /// <summary>
        /// Fetches supplementary noon report information for a single vessel; returns null if
        /// ApiCall yields no response.
        /// </summary>
        public AdditionalNoonReportInfoViewModel GetAdditionalNoonReportInfo(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                                                        new TokenCredentials(_tokenProvider),
                                                        _clientHandler,
                                                        new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetAdditionalNoonReportInfo(vesselId))?.Data;
            }
        }

        /// <summary>
        /// Submits one noon report item for the vessel. Unlike AddVesselTrackDummyPoints, it
        /// discards the server Message on failure.
        /// </summary>
        public bool SendNoonReport(int vesselId, NoonReportItemViewModel noonReportItem)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider),
                _clientHandler,
                new RestApiResponseHandler()))
            {
                // Returns true only when Status equals Success. Every other status gives false.
                return client.ApiCall(apiClient => apiClient.SendNoonReport(vesselId, noonReportItem)).Status == ApiResponseStatusEnum.Success;
            }
        }

        /// <summary>
        /// Queries the fleet historic speed distribution endpoint for all of a customer's vessels
        /// between periodStart and periodEnd. It is keyed by customerId, not vesselId.
        /// </summary>
        public FleetHistoricSpeedDistributionReportViewModel GetFleetOperationalReport(int customerId, DateTime periodStart, DateTime periodEnd)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                                                        new TokenCredentials(_tokenProvider),
                                                        _clientHandler,
                                                        new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetFleetHistoricSpeedDistributionReport(customerId, periodStart, periodEnd))?.Data;
            }
        }

        /// <summary>
        /// Fetches the fleet noon report for a customer on a single reportDate. As in
        /// GetNoonReportData, the coordinate format is passed as the enum member's name.
        /// </summary>
        public FleetNoonReportViewModel GetFleetNoonReport(int customerId, DateTime reportDate, CoordinatesFormatsEnum coordinatesFormat)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                                                        new TokenCredentials(_tokenProvider),
                                                        _clientHandler,
                                                        new RestApiResponseHandler()))
            {
                // The null-conditional makes the method return null rather than throw when ApiCall
                // returns no response.
                return client.ApiCall(apiClient => apiClient.GetFleetNoonReport(customerId, reportDate, coordinatesFormat.ToString()))?.Data;
            }
        }

        /// <summary>
        /// Returns the vessel's costs as a list of CostYearViewModel entries, or null when ApiCall
        /// yields no response.
        /// </summary>
        public IList<CostYearViewModel> GetVesselCosts(int vesselId)
        {
            using (var client = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                                                        new TokenCredentials(_tokenProvider),
                                                        _clientHandler,
                                                        new RestApiResponseHandler()))
            {
                return client.ApiCall(apiClient => apiClient.GetVesselCosts(vesselId))?.Data;
            }
        }

    }
}
