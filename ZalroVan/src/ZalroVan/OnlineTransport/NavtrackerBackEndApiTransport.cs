using System;
using System.Collections.Generic;
using System.Net.Http;
using Microsoft.Rest;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using PortsDatabaseUpdatesInfoViewModel = ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.PortsDatabaseUpdatesInfoViewModel;

namespace ZalroVan.OnlineTransport
{
    /// <summary>
    /// Class which handles Navtracker back end (= NavtrackerBackEndApi) transport.
    /// </summary>
    internal partial class NavtrackerBackEndApiTransport : IOnlineTransport
    {
        private TokenProviderBase _tokenProvider;

        public IList<CountryInformationViewModel> GetCountries()
        {
            // Each call builds its own client and disposes it when the using block ends. The
            // shared _clientHandler and a fresh TokenCredentials over _tokenProvider are passed
            // in, so every request carries the current token. The other authenticated methods
            // follow the same pattern.
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Data is returned directly, with no null check on the response.
                return
                    apiClient.ApiCall(client => client.GetCountries()).Data;
            }
        }

        public IList<CustomerViewModel> GetCustomers()
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Data is returned directly, with no null check on the response.
                return
                    apiClient.ApiCall(client => client.GetCustomers()).Data;
            }
        }

        public byte[] GetCustomerLogo(int customerId)
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The second argument is always true for this call.
                var response = apiClient.ApiCall(client => client.GetCustomerLogo(customerId, true));
                // The stream is copied into a byte array inside the using block, so it is fully
                // read before the client is disposed. A missing response or missing stream gives
                // null, not an empty array, so callers must check for null.
                return response?.Data != null ? StreamHelper.StreamToByteArray(response.Data) : null;
            }
        }

        /// <summary>
        /// Sends transport logs (errors and warnings).
        /// </summary>
        /// <param name="loggingInfo">Logs to be sent.</param>
        public void LogData(LoggingInfoViewModel loggingInfo)
        {
            // used an api client without any authentication so we can send basic errors also when not authorized
            using (
                var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress), (ServiceClientCredentials)null))
            {
                // This client is built with only the address and null credentials. It gets neither
                // the shared handler nor the response handler. The call's result is discarded, so
                // the caller never learns whether the log was accepted.
                apiClient.ApiCall(client => client.LogData(loggingInfo));
            }
        }

        /// <summary>
        /// Gets the notification services information.
        /// </summary>
        /// <returns>Notification services information.</returns>
        public IList<NotificationServiceInfoViewModel> GetAvailableNotificationServicesInfo()
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = apiClient.ApiCall(client => client.GetAvailableNotificationServicesInfo());
                // The null-conditional operator returns null when no response object comes back,
                // so callers must handle a null list.
                return response?.Data;
            }
        }

        /// <summary>
        /// Gets the notification services additional information (lists of available users and report templates for every service, report templates presence flags)
        /// </summary>
        /// <returns>Notification services additional information</returns>
        public NotificationServicesAdditionalInfoViewModel GetNotificationServicesAdditionalInfo()
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = apiClient.ApiCall(client => client.GetNotificationServicesAdditionalInfo());
                // Data is read without a null check on the response.
                return response.Data;
            }
        }

        /// <summary>
        /// Gets the latest unhandled notifications from the backend.
        /// </summary>
        /// <param name="from">Date of the latest ack notification.</param>
        /// <param name="services">Available notification services.</param>
        /// <returns>Latest notifications.</returns>
        public LatestNotificationsViewModel GetLatestNotifications(DateTime from,
            IList<NotificationServiceInfoViewModel> services)
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The from date and the service list are both forwarded unchanged to the back end.
                return
                    apiClient.ApiCall(client => client.GetLatestNotifications(from, services)).Data;
            }
        }

        /// <summary>
        /// Acknowledges the notification.
        /// </summary>
        /// <param name="notifications">Notifications to be acknowledged.</param>
        /// <returns>If notification is successfully acknowledged.</returns>
        public bool AcknowledgeNotifications(IList<NotificationServiceInfoViewModel> notifications)
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // Only ApiResponseStatusEnum.Success counts as acknowledged. Every other status
                // gives false, and false does not say which notifications failed.
                return
                    apiClient.ApiCall(client => client.AcknowledgeNotifications(notifications)).Status ==
                    ApiResponseStatusEnum.Success;
            }
        }

        /// <summary>
        /// Get port database update info
        /// </summary>
        /// <param name="fileId">Id of the most recent applied update</param>
        /// <returns>Update info</returns>
        public PortsDatabaseUpdatesInfoViewModel GetPortDatabaseUpdates(string fileId)
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = apiClient.ApiCall(client => client.GetPortDatabaseUpdates(fileId));
                // The update info for the given fileId is returned exactly as the API supplies it.
                return response.Data;
            }
        }

        /// <summary>
        /// Get port database file from api
        /// </summary>
        /// <param name="fileId">Id of the port database version</param>
        /// <returns>Port database file</returns>
        public byte[] GetPortsDatabaseFile(string fileId)
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = apiClient.ApiCall(client => client.GetPortDatabaseFile(fileId));
                // The database file is copied before the client is disposed. A missing response or
                // missing stream gives null.
                return response?.Data != null ? StreamHelper.StreamToByteArray(response.Data) : null;
            }
        }

        /// <summary>
        /// Get quotation information.
        /// </summary>
        /// <returns>Quotation information</returns>
        public QuotationToolInformationViewModel GetQuotationToolInformation()
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = apiClient.ApiCall(client => client.GetQuotationToolInformation());
                // Data is read straight from the response with no null check.
                return response.Data;
            }
        }

        /// <summary>
        /// Get products quotations for routes.
        /// </summary>
        /// <param name="parameters">Parameters needed for calculation.</param>
        /// <returns>Results of calculation</returns>
        public GetRoutesQuotationResultViewModel GetQuotationForRouteFiles(QuotationParametersForRoutesViewModel parameters)
        {
            // The three quotation methods share GetProductsInternal and differ only in the request
            // type they build. A null product list yields a null result rather than an empty view
            // model.
            var products = GetProductsInternal(null, new QuotationForRouteFilesRequest(parameters));

            return products != null ? new GetRoutesQuotationResultViewModel(products) : null;
        }

        /// <summary>
        /// Get products quotations for basket file.
        /// </summary>
        /// <param name="parameters">Parameters needed for calculation.</param>
        /// <returns>Results of calculation</returns>
        public GetQuotationResultViewModel GetQuotationForBasketFile(QuotationParametersForBasketFileViewModel parameters)
        {
            // The basket file request goes through the same helper as the other quotation methods.
            // A null product list gives null.
            var products = GetProductsInternal(null, new QuotationForBasketFileRequest(parameters));

            return products != null ? new GetQuotationResultViewModel(products) : null;
        }

        /// <summary>
        /// Get products quotations for csv file.
        /// </summary>
        /// <param name="parameters">Parameters needed for calculation.</param>
        /// <returns>Results of calculation</returns>
        public GetQuotationResultViewModel GetQuotationForCsvFile(QuotationParametersForCsvFileViewModel parameters)
        {
            // The CSV file request goes through the same helper. A null product list gives null.
            var products = GetProductsInternal(null, new QuotationForCsvFileRequest(parameters));

            return products != null ? new GetQuotationResultViewModel(products) : null;
        }

        /// <summary>
        /// Get quotation report
        /// </summary>
        /// <param name="baseRequest">Quotation base request</param>
        /// <returns>Quotation report</returns>
        public byte[] GetQuotationReport(QuotationReportBaseRequest baseRequest)
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = apiClient.ApiCall(client =>
                    client.GetQuotationReport(new GetQuotationReportRequestBase(baseRequest)));
                // The report stream is copied before disposal, and null is returned when there is
                // no response or no stream. The caller's base request is wrapped in
                // GetQuotationReportRequestBase before it is sent.
                return response?.Data != null ? StreamHelper.StreamToByteArray(response.Data) : null;
            }
        }

        /// <summary>
        /// Get shipments which have not yet been marked as loaded on board.
        /// </summary>
        /// <param name="vesselId">Vessel id.</param>
        /// <returns>List of not loaded shipments.</returns>
        public IList<ShipmentViewModel> GetVesselShipments(int vesselId)
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                var response = apiClient.ApiCall(client =>
                    client.GetVesselShipments(vesselId));
                // A missing response yields null rather than an empty shipment list.
                return response?.Data;
            }
        }

        /// <summary>
        /// Mark shipment as loaded on board.
        /// </summary>
        /// <param name="vesselId">Vessel id.</param>
        /// <param name="shipmentId">Shipment id.</param>
        /// <returns>True if shipment has been marked as loaded.</returns>
        public bool MarkShipmentAsOnBoard(int vesselId, int shipmentId)
        {
            // This always sends true, so this public path can only mark a shipment as loaded and
            // never clears the flag.
            return UpdateShipmentStateInternal(vesselId, shipmentId, true);
        }

        /// <summary>
        /// Update shipment 'IsLoaded' flag on backend.
        /// </summary>
        /// <param name="vesselId">Vessel id.</param>
        /// <param name="shipmentId">Shipment id.</param>
        /// <param name="value">Flag value.</param>
        /// <returns>True if shipment is marked as loaded OR not loaded.</returns>
        private bool UpdateShipmentStateInternal(int vesselId, int shipmentId, bool value)
        {
            using (var apiClient = new NavTrackerApiClient(new Uri(_navTrackerApiAddress),
                new TokenCredentials(_tokenProvider), _clientHandler, new RestApiResponseHandler()))
            {
                // The command carries a single flag, keyed by _shipmentOnBoardStateFlagName, and
                // the value is stored as a nullable bool. The same vessel and shipment ids are
                // used both in the call and to identify the target.
                var response = apiClient.ApiCall(client =>
                    client.UpdateShipmentState(vesselId, shipmentId, new StateUpdateCommand()
                    {
                        Flags = new Dictionary<string, bool?>()
                        {
                            { _shipmentOnBoardStateFlagName, value }
                        }
                    }));
                // The result is true only when the status is Success. The returned data is not
                // inspected.
                return response.Status == ApiResponseStatusEnum.Success;
            }
        }
    }
}
