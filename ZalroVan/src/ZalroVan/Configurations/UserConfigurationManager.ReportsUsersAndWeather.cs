/*
 * Wraps calls to the current online transport for reports, customer logos and lists, user
 * administration and weather data, and builds a parent-child customer tree. Most transport
 * wrappers first check CurrentConfiguration's working mode and give up in offline mode, then
 * forward to OnlineTransportManager.Instance.CurrentTransport, turning failures into null or false
 * instead of exceptions; some log the error with the current user's e-mail, others drop it
 * silently. CreateCustomerElement links customers through a dictionary shared across its recursive
 * calls, CreateUser chains a create request with two parallel lookups, and the Raise methods
 * publish fleet and AIS updates to event subscribers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models;

namespace ZalroVan.Configurations
{
    partial class UserConfigurationManager
    {
        private int _paperProductCorrectionCacheDuration = 60;

        #region Singleton

        /// <summary>
        /// Created once during type initialization; the constructor is private, so code outside the
        /// class cannot make further instances.
        /// </summary>
        private static readonly UserConfigurationManager Manager = new UserConfigurationManager();

        #endregion

        /// <summary>
        /// Builds the view-model node for customerId, hangs it under its parent and creates missing
        /// ancestors by recursion, returning null if no customer has that id (a null Id counts as
        /// 0). parentElement receives the topmost node created by this call chain, or stays null
        /// when the chain joins a node already in customerDictionary. Example with customers 1
        /// (parent 0), 5 (parent 1), 9 (parent 5) and an empty dictionary: id 9 creates 9 and
        /// recurses for 5, which recurses for 1; 1 has parent 0, so parentElement is 1, then 5 goes
        /// under 1 and 9 under 5.
        /// </summary>
        private static FleetCustomerViewModel CreateCustomerElement(IList<CustomerViewModel> customers, int customerId, Dictionary<int, FleetCustomerViewModel> customerDictionary, out FleetCustomerViewModel parentElement)
        {
            parentElement = null;

            // With duplicate ids the first match wins.
            var customer = customers.FirstOrDefault(c => c.Id.GetValueOrDefault() == customerId);
            if (customer == null)
            {
                return null;
            }

            var element = new FleetCustomerViewModel(customer);
            // Registered before the parent is resolved, so a loop in the parent links ends when
            // the recursion meets this entry instead of recursing forever; calling again for an id
            // already present replaces its entry with a new node.
            customerDictionary[customer.Id.GetValueOrDefault()] = element;

            // A null or zero ParentId makes this node a root.
            if (customer.ParentId.GetValueOrDefault() == 0)
            {
                parentElement = element;
                return element;
            }

            // The parent was built by an earlier call, so link to it and leave parentElement null.
            if (customerDictionary.ContainsKey(customer.ParentId.GetValueOrDefault()))
            {
                customerDictionary[customer.ParentId.GetValueOrDefault()].SubCustomers.Add(element);
                element.Parent = customerDictionary[customer.ParentId.GetValueOrDefault()];
                return element;
            }

            var parentCustomer = CreateCustomerElement(customers, customer.ParentId.GetValueOrDefault(), customerDictionary, out parentElement);
            // The parent id matches no customer, so this node is treated as the top of its chain.
            if (parentCustomer == null)
            {
                parentElement = element;
                return element;
            }

            parentCustomer.SubCustomers.Add(element);
            element.Parent = parentCustomer;
            return element;
        }

        private UserConfiguration _userConfiguration = new UserConfiguration();

        private UserConfigurationManager()
        {
        }

        /// <summary>
        /// Like the other report methods below, returns null both in offline mode and when the
        /// transport throws; only the exception case is logged, with the current user's e-mail (or
        /// unknown) and the request ids, so a null result alone does not say which happened.
        /// </summary>
        public byte[] GetInvoiceReportDataByVessel(int vesselId, int invoiceId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetInvoiceReportDataByVessel(vesselId, invoiceId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetInvoiceReportDataByVessel]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}, invoiceId: {invoiceId}", ex);
                return null;
            }
        }

        public byte[] GetNavBoxNavSyncReportData(int vesselId, string reportUrl)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselNavSyncNavBoxReport(vesselId, reportUrl);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetNavBoxNavSyncReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, reportUrl: {reportUrl}", ex);
                return null;
            }
        }

        public byte[] GetSubscriptionCertificate(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselSubscriptionCertificate(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetSubscriptionCertificate]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public byte[] GetVesselPositionReportData(int vesselId, DateTime from, DateTime to)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // The coordinate format is read from the tools settings at call time rather than
                // passed in by the caller.
                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPositionReport(vesselId, from, to, CurrentConfiguration.Instance.SettingsToolsState.CoordinatesFormatInReports);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselPositionReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike the transport wrappers, this ignores offline mode and has no try block, so
        /// download errors reach the caller; the client's timeout defaults to five minutes. A
        /// random 8-character query string is appended so successive calls normally request
        /// different URLs.
        /// </summary>
        public string GetNews()
        {
            using (var client = new PatientWebClient())
            {
                var url = $"{System.Configuration.ConfigurationManager.AppSettings["NewsAddress"]}?{Utils.RandomString(8)}";
                return client.DownloadString(url);
            }
        }

        public byte[] GetEncUsageReportData(int vesselId, DateTime from, DateTime to)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselEncUsageReport(vesselId, from, to);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetEncUsageReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public byte[] GetVesselPortfolioReportData(int vesselId, List<GroupInfoViewModel> groups, bool isIncludeValid, bool isIncludeCancelled)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselPortfolioReport(vesselId, groups, isIncludeValid, isIncludeCancelled);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselPortfolioReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public byte[] GetVesselProductSubscriptionReport(int vesselId, int subscriptionServiceId, bool isIncludeActiveItems, bool isIncludePassiveItems)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselProductSubscriptionReport(vesselId, subscriptionServiceId, isIncludeActiveItems, isIncludePassiveItems);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetVesselProductSubscriptionReport]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public byte[] GetLicensedEncCellsReportData(int vesselId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetVesselLicensedEncReport(vesselId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetLicensedEncCellsReportData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}, vesselId: {vesselId}", ex);
                return null;
            }
        }

        public byte[] GetCustomerLogo(int customerId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetCustomerLogo(customerId);
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetCustomerLogo]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// Null here means offline mode or a logged failure, not an empty customer list.
        /// </summary>
        public IList<CustomerViewModel> GetCustomers()
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetCustomers();
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetCustomers]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// No offline check and no logging: any exception from the transport is discarded and null
        /// returned.
        /// </summary>
        public TooLongTrackLegInfoResponse GetTooLongLegsInfo()
        {
            try
            {
                return OnlineTransportManager.Instance.CurrentTransport.GetTooLongLegsInfo();
            }
            catch (Exception)
            {
                //Empty catch block
            }
            return null;
        }

        /// <summary>
        /// When the transport throws, message is set to null and false is returned; otherwise both
        /// come straight from the transport call.
        /// </summary>
        public bool AddVesselTrackDummyPoints(int vesselId, TrackLegInfoWithDummyPointsViewModel[] dummyPointsViewModels, out string message)
        {
            try
            {
                return OnlineTransportManager.Instance.CurrentTransport.AddVesselTrackDummyPoints(vesselId, dummyPointsViewModels, out message);
            }
            catch (Exception)
            {
                //Empty catch block
            }

            message = null;
            return false;
        }

        public List<UserBaseViewModel> GetUserList()
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                var users = OnlineTransportManager.Instance.CurrentTransport.GetUsers();

                // Drops null entries and users without an e-mail; a null list from the transport
                // stays null rather than becoming empty.
                return users?.Where(u => u != null && !string.IsNullOrEmpty(u.EMail)).ToList();
            }
            catch (Exception)
            {
                //Empty catch block
            }

            return null;
        }

        /// <summary>
        /// Returns null silently for offline mode or any exception.
        /// </summary>
        public UserDetailsViewModel GetUserDetail(int userId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetUserDetails(userId);
            }
            catch (Exception)
            {
                //Empty catch block
            }

            return null;
        }

        public IList<CustomerPermissionViewModel> GetUserCustomerPermissions(int userId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                return OnlineTransportManager.Instance.CurrentTransport.GetUserCustomerPermissions(userId);
            }
            catch (Exception)
            {
                //Empty catch block
            }

            return null;
        }

        /// <summary>
        /// Builds a fixed subfolder under the user's local application data folder and creates it,
        /// with any missing parent folders, when absent; repeated calls return the same path and
        /// leave an existing folder untouched. Errors from directory creation are not caught.
        /// </summary>
        public string GetTempFolderPath()
        {
            var ret = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TELROVEL\\Navtracker\\Temp");
            if (!string.IsNullOrWhiteSpace(ret) && !Directory.Exists(ret))
            {
                Directory.CreateDirectory(ret);
            }
            return ret;
        }

        /// <summary>
        /// Outcomes: null in offline mode; a result carrying the transport's error message when
        /// creation fails or reports one; a result with the new user's details on success; and a
        /// result with neither user nor message when an exception occurs or the details lookup
        /// returns null.
        /// </summary>
        public CreateUserResult CreateUser(UserBaseViewModel portalUser, int customerId)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return null;
                }

                // Only e-mail and full name are taken from portalUser; the customer comes from the
                // argument.
                var request = new CreateUserRequest() { EMail = portalUser.EMail, CustomerId = customerId, FullName = portalUser.FullName };
                var createdUserId = OnlineTransportManager.Instance.CurrentTransport.CreateUser(request, out string errorMessage);

                // A non-empty error message counts as failure even if an id came back.
                if (createdUserId == null || !string.IsNullOrEmpty(errorMessage))
                {
                    return new CreateUserResult(null, errorMessage);
                }

                UserDetailsViewModel user = null;
                IList<CustomerPermissionViewModel> customerPermission = null;
                // Details and permissions are fetched in parallel; each lambda writes its own
                // local, and WaitAll must complete before those locals are read. Both helpers
                // catch their own exceptions, so failures show up as nulls rather than as an
                // AggregateException from WaitAll.
                var task1 = Task.Run(() => user = GetUserDetail(createdUserId.Value));
                var task2 = Task.Run(() => customerPermission = GetUserCustomerPermissions(createdUserId.Value));
                Task.WaitAll(task1, task2);

                // Permissions are attached only when details came back; a failed permissions
                // lookup leaves CustomerPermissions null.
                if (user != null)
                {
                    user.CustomerPermissions = customerPermission;
                }

                return new CreateUserResult(user, null);
            }
            catch (Exception)
            {
                //Empty catch block
            }

            return new CreateUserResult(null);
        }

        public bool UpdateUser(UserDetailsViewModel userDetails)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                // A null Id or CustomerId is sent as 0; the same Id is also passed separately as
                // the transport's first argument.
                var request = new UpdateUserRequest()
                {
                    UserId = userDetails.Id.GetValueOrDefault(),
                    CustomerId = userDetails.CustomerId.GetValueOrDefault(),
                    EMail = userDetails.EMail,
                    FullName = userDetails.FullName,
                    CustomerPermissions = userDetails.CustomerPermissions
                };

                return OnlineTransportManager.Instance.CurrentTransport.UpdateUser(userDetails.Id.GetValueOrDefault(), request);
            }
            catch (Exception)
            {
                //Empty catch block
            }

            return false;
        }

        /// <summary>
        /// False covers offline mode, a refusal from the transport and exceptions alike.
        /// </summary>
        public bool DeleteUser(int id)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    return false;
                }

                return OnlineTransportManager.Instance.CurrentTransport.DeleteUser(id);
            }
            catch (Exception)
            {
                //Empty catch block
            }

            return false;
        }

        /// <summary>
        /// Offline mode and a null transport result are both turned into exceptions so they pass
        /// through the single catch and get logged; the caller sees null in every failure case and
        /// a non-null list otherwise.
        /// </summary>
        public List<WeatherElementInfo> GetAvailableWeatherDataInfo()
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    throw new NotImplementedException("Weather in offline mode is not implemented");
                }

                var ret = OnlineTransportManager.Instance.CurrentTransport.GetAvailableWeatherDataInfo();
                if (ret == null)
                {
                    throw new Exception("[OnlineTransportManager.GetAvailableWeatherDataInfo] returned null result");
                }

                return ret;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetAvailableWeatherDataInfo]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// Same offline and null-result handling as GetAvailableWeatherDataInfo; elementType and
        /// times are passed through unchanged.
        /// </summary>
        public List<GriddedWeatherElement> GetGriddedWeatherData(WeatherElementType elementType, DateTime[] times)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    throw new NotImplementedException("Weather in offline mode is not implemented");
                }

                var ret = OnlineTransportManager.Instance.CurrentTransport.GetGriddedWeatherData(elementType, times);
                if (ret == null)
                {
                    throw new Exception("[OnlineTransportManager.GetGriddedWeatherData] returned null result");
                }

                return ret;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetGriddedWeatherData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// Same pattern again, for non-gridded elements.
        /// </summary>
        public List<NonGriddedWeatherElement> GetNonGriddedWeatherData(WeatherElementType elementType, DateTime[] times)
        {
            try
            {
                if (ApplicationWorkingMode.Offline == CurrentConfiguration.Instance.Mode)
                {
                    throw new NotImplementedException("Weather in offline mode is not implemented");
                }

                var ret = OnlineTransportManager.Instance.CurrentTransport.GetNonGriddedWeatherData(elementType, times);
                if (ret == null)
                {
                    throw new Exception("[OnlineTransportManager.GetNonGriddedWeatherData] returned null result");
                }

                return ret;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[UserConfigurationManager.GetNonGriddedWeatherData]", $"User {(CurrentUser != null ? CurrentUser.EMail : "<unknown>")}", ex);
                return null;
            }
        }

        /// <summary>
        /// Event data for FleetUpdated and FleetUpdatedFailed: the vessel set and the root of the
        /// customer tree, fixed at construction.
        /// </summary>
        public class FleetInfo : EventArgs
        {
            public FleetInfo(IEnumerable<VesselModel> vessels, FleetCustomerViewModel rootCustomer)
            {
                Vessels = vessels;
                RootCustomer = rootCustomer;
            }

            public IEnumerable<VesselModel> Vessels { get; private set; }
            public FleetCustomerViewModel RootCustomer { get; private set; }
        }

        /// <summary>
        /// The null-conditional invoke makes this a no-op when no handler is attached.
        /// </summary>
        protected virtual void RaiseFleetUpdated(IEnumerable<VesselModel> vessels, FleetCustomerViewModel rootCustomer)
        {
            FleetUpdated?.Invoke(this, new FleetInfo(vessels, rootCustomer));
        }

        /// <summary>
        /// Carries the same payload shape as a successful update, but through the failure event.
        /// </summary>
        protected virtual void RaiseFleetUpdatedFailed(IEnumerable<VesselModel> vessels, FleetCustomerViewModel rootCustomer)
        {
            FleetUpdatedFailed?.Invoke(this, new FleetInfo(vessels, rootCustomer));
        }

        /// <summary>
        /// Handlers receive null as the event data, not EventArgs.Empty, so they must not
        /// dereference it.
        /// </summary>
        protected virtual void RaiseAisOverviewDataUpdated()
        {
            AisOverviewDataUpdated?.Invoke(this, null);
        }

        /// <summary>
        /// User set with a null ErrorMessage means success; User null with a message means the
        /// transport reported an error; both null means an exception or a failed details lookup.
        /// Offline mode yields no result object at all.
        /// </summary>
        public class CreateUserResult
        {
            public CreateUserResult(UserDetailsViewModel user, string errorMessage = null)
            {
                User = user;
                ErrorMessage = errorMessage;
            }

            public UserDetailsViewModel User { get; private set; }
            public string ErrorMessage { get; private set; }
        }

    }
}
