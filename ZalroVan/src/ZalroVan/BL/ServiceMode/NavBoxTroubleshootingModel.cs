/*
 * Runs a NavBox network diagnostic on a background task and streams timestamped Info, Warning and
 * Error items into an observable list for a bound view. Start, reached through
 * StartProcessCommand, replaces the list, turns IsReady off and hands RunCheck to the thread pool.
 * RunCheck gathers local system details and finds the box's connection data on a USB stick or in
 * cached settings. It resolves the host or discovers it on the network, then runs a REST pass over
 * HTTPS port 8010 when a token exists and a SOAP pass over HTTP port 8007. Both passes run the
 * same sequence with a busy wait between steps: enabled check, mode, vessel details, catalogue,
 * and the paper portfolio when the vessel allows paper charts. Every check reports through
 * AddResult, which marshals onto the WPF dispatcher, and fatal outcomes throw EvaluateException to
 * the nearest pass or run handler.
 */
namespace ZalroVan.BL.ServiceMode {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Threading;
    using System.Windows.Input;

    using NavBoxApi;
    using NavBoxApi.Models;

    using Microsoft.Rest;

    using NavBox.ConfigUtil;
    using ZalroVan.Auxiliary;
    using ZalroVan.Configurations;
    using ZalroVan.NavBoxSecurityInfoService;
    using ZalroVan.OfflineTransport;
    using ZalroVan.OfflineTransport.NavBoxApi;
    using NavBoxTransportSecurity = ZalroVan.OfflineTransport.NavBoxTransportSecurity;
    using ZalroVan.NavBoxService;
    using ZalroVan.UI.Converters;
    using ZalroVan.UI.Helpers;
    using System.Threading.Tasks;
    using System.ServiceModel;

    /// <summary>
    /// Provides a set of tests for checking the network connection of the NavBox
    /// </summary>
    class NavBoxTroubleshootingModel : System.ComponentModel.INotifyPropertyChanged {

        #region Private fields

        /// <summary>
        /// Relative to the root of a USB logical disk found by GetNavBoxInfo; this file must exist
        /// there for a drive's data to be used.
        /// </summary>
        private const string NavBoxFileRelativePath = @"INFO\TELROVEL\Setup\NavBox\NavBoxInfo.xml";
        /// <summary>
        /// Also relative to the drive root. Its whole text is read as the REST token. If the file
        /// is absent, only a warning is added and the token stays null, so RunCheck later skips the
        /// REST pass.
        /// </summary>
        private const string NavBoxTokenFileRelativePath = @"INFO\TELROVEL\Setup\NavBox\APICredentials";

        /// <summary>
        /// Starts true so the first Start call is accepted; it is false while RunCheck is in
        /// progress.
        /// </summary>
        private bool _isReady = true;
        /// <summary>
        /// Null until the first Start, which replaces it with a fresh collection for each run.
        /// </summary>
        private ObservableCollection<InfoItem> _result;

        #endregion Private fields

        #region Commands

        /// <summary>
        /// Actions on navigate hyperlink
        /// </summary>
        public ICommand StartProcessCommand { get; private set; }

        #endregion Commands

        #region Public properties

        /// <summary>
        /// Gets and sets value indicating if test can be started
        /// </summary>
        public bool IsReady {
            get { return _isReady; }
            set {
                // Only a real change raises PropertyChanged. RunCheck sets this from a thread-pool
                // thread, so that notification is raised on that thread, not on the dispatcher.
                if (value != _isReady) {
                    _isReady = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Diagnostic items
        /// </summary>
        public ObservableCollection<InfoItem> Result {
            get { return _result; }
            private set {
                // Set only by Start. The notification tells a bound view to switch to the new,
                // empty collection that AddResult then fills.
                _result = value;
                RaisePropertyChanged();
            }
        }

        #endregion Public properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public NavBoxTroubleshootingModel()
            : base() {
            // The command runs Start for any parameter. The guard against overlapping runs lives
            // in Start's IsReady check, not in the command.
            this.StartProcessCommand = new DelegateCommand(new Action<object>(this.Start));
        }

        #endregion Constructors

        #region Public events

        /// <summary>
        /// Property changed
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion Public events

        #region Private methods

        /// <summary>
        /// Raise property changed notification
        /// </summary>
        /// <param name="propertyName">Name of property that champed</param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null) {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null test and the call cannot cause a null invocation. CallerMemberName supplies
            // the calling property's name.
            System.ComponentModel.PropertyChangedEventHandler h = this.PropertyChanged;
            if (h != null) {
                h(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Start diagnostic
        /// </summary>
        /// <param name="obj">Not used</param>
        private void Start(object obj) {
            // A call made while a run is active returns here without starting another.
            if (!IsReady) {
                return;
            }

            IsReady = false;
            // The list is replaced before the task starts, so every AddResult call of the new run
            // lands in an empty collection.
            Result = new ObservableCollection<InfoItem>();
            // RunCheck blocks on network calls, WMI queries and three-second sleeps, so it runs on
            // the thread pool. It handles its exceptions internally, and the task is not awaited.
            Task.Run(new Action(RunCheck));
        }

        /// <summary>
        /// Diagnustic body
        /// </summary>
        private void RunCheck() {
            // There are two levels of handling. An EvaluateException thrown directly in this outer
            // block (no connection data, no discovered box, no matching box) skips both protocol
            // passes and ends with 'completed with errors'. The REST and SOAP passes each have
            // their own handlers, so a failure in one does not stop the other.
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Starting..."));

                // Failures inside AddSystemInfo are caught there, so this step does not stop the
                // run.
                AddSystemInfo();

                // Null means neither a NavStick nor cached settings gave usable data. The error
                // entry below states this, and the outer handler adds the summary.
                var navBoxInfo = GetNavBoxInfo();
                if (navBoxInfo == null) {
                    AddResult(new InfoItem(InfoItemType.Error, "Cannot get NavBox info."));
                    // Thrown to skip discovery and both passes.
                    throw new EvaluateException();
                }

                // Reports hostname, version, install time, system ID and USB serial, and only
                // whether the token and access code are present, not their values.
                this.LogNavBoxInfo(navBoxInfo);

                // If the stored host name resolves, the stored data is used as it is. Otherwise
                // the network is searched, and the box whose SysID matches the stored data is used
                // instead.
                if (!this.ResolveDnsName(navBoxInfo.HostName)) {
                    AddResult(new InfoItem(InfoItemType.Info, "Discovering NavBoxes in the network..."));
                    var autoDiscover = new NavBoxAutoDiscover();
                    var navBoxes = autoDiscover.DiscoverNavBoxes();

                    // An empty discovery result ends the run before any protocol pass.
                    if (navBoxes.Count < 1) {
                        AddResult(new InfoItem(InfoItemType.Error, "No NavBoxes found"));
                        throw new EvaluateException();
                    }
                    

                    var details = String.Empty;
                    foreach (var nb in navBoxes) {
                        // Each found box becomes one line ending in ' \n'. With boxes A and B, the
                        // text is 'HostName: A, ... \nHostName: B, ... ' after the trim below,
                        // which removes only the final newline and leaves the trailing space.
                        // Installation time uses the 'u' universal sortable format.
                        details += string.Format("HostName: {0}, Version: {1}, Installation time: {2}, System ID: {3}, USB serial number: {4} \n",
                            nb.HostName, nb.Version, nb.Installed.ToString("u"), nb.SysID, nb.UsbSerialNumber);
                    }
                    details = details.TrimEnd('\n');

                    AddResult(new InfoItem(InfoItemType.Info, "The following NavBox(es) found:", details));

                    // Matching is by system ID only, so host name and version may differ from the
                    // stored data. If several boxes share an ID, the first match wins.
                    var navBox = navBoxes.FirstOrDefault(i => i.SysID == navBoxInfo.SysID);

                    if (navBox == null) {
                        AddResult(new InfoItem(InfoItemType.Error, "Appropriate NavBox has not been found"));
                        throw new EvaluateException();
                    }

                    // The discovered entry replaces navBoxInfo below, so the token and access code
                    // read earlier are copied onto it first. The REST pass uses the token, and the
                    // SOAP pass derives its credentials from the access code.
                    navBox.Token = navBoxInfo.Token;
                    navBox.AccessCode = navBoxInfo.AccessCode;

                    // From here on, every step uses the discovered entry's host name.
                    navBoxInfo = navBox;

                    AddResult(new InfoItem(InfoItemType.Info, "Appropriate NavBox has been found"));
                }

                // The REST pass runs only when a token exists; the SOAP pass below runs in either
                // case.
                if (!string.IsNullOrEmpty(navBoxInfo.Token)) {
                    AddResult(new InfoItem(InfoItemType.Info, "Diagnostic of NavBox with Rest Api has started."));

                    // The current UTC time is formatted with the invariant culture, so the logged
                    // text does not depend on the user's locale.
                    DiagnosticToolManager.LogLastTimestamp(DateTime.UtcNow.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    // Pairs the box host with a TokenProvider built from the token, this machine's
                    // host name and the application name and version. The same provider serves
                    // every authenticated REST client made during this pass.
                    var info = new NavBoxRestInitializeInfo(navBoxInfo.HostName, navBoxInfo.Token, Dns.GetHostName(), VersionManager.ApplicationName,
                        VersionManager.CurrentVersion);
                    try {
                        // The connectivity probe uses an unauthenticated client. A false result
                        // has already been reported by IsConnected; the throw only routes control
                        // to the summary error below.
                        if (!IsConnected(info)) {
                            throw new EvaluateException();
                        }

                        // Fatal steps inside throw EvaluateException, and so does a failed busy
                        // poll; both land in the handler below.
                        this.PerformRestApiMainChecks(info);

                        AddResult(new InfoItem(InfoItemType.Info, "Diagnostic of NavBox with Rest Api completed."));
                    } catch (EvaluateException) {
                        // Any other exception from the REST pass goes to the next clause, which
                        // adds no entry, and the SOAP pass still runs.
                        AddResult(new InfoItem(InfoItemType.Error, "Diagnostic of NavBox with Rest Api completed with errors."));
                    } catch (Exception) {
                    }
                } else {
                    // Without a token, only this entry is added, and the SOAP pass follows.
                    AddResult(new InfoItem(InfoItemType.Info, "NavBox with Rest Api is not available."));
                }

                //------------ Pass the transport side tests ------------//

                try {
                    AddResult(new InfoItem(InfoItemType.Info, "Diagnostic of NavBox with SOAP has started."));

                    // Must run before PerformSoapMainChecks. The SOAP clients created there
                    // receive only an endpoint name and address, while the server time, server key
                    // and credentials are stored here on the shared NavBoxTransportSecurity
                    // members. A false result skips the SOAP checks.
                    if (!this.InitializeSecurity(navBoxInfo)) {
                        throw new EvaluateException();
                    }

                    this.PerformSoapMainChecks(navBoxInfo);

                    AddResult(new InfoItem(InfoItemType.Info, "Diagnostic of NavBox with SOAP completed."));

                } catch (EvaluateException) {
                    // Reached when security setup or a fatal SOAP step failed; that step has
                    // already reported the specific cause.
                    AddResult(new InfoItem(InfoItemType.Error, "Diagnostic of NavBox with SOAP completed with errors"));
                } catch (Exception) {
                }

                // Reached after both passes, whatever their outcome, unless an outer-level
                // exception jumped to the handlers below.
                AddResult(new InfoItem(InfoItemType.Info, "Diagnostic completed."));
            } catch (EvaluateException) {
                AddResult(new InfoItem(InfoItemType.Error, "Diagnostic completed with errors"));
            } catch (Exception) {
                // Any unexpected exception outside the two passes, for example one thrown by
                // NavBoxAutoDiscover, ends the run with this generic entry.
                AddResult(new InfoItem(InfoItemType.Error, "Diagnostic completed. Unknown error occurred."));
            }

            // Placed after the handlers, so it runs for every exception they catch and re-enables
            // Start.
            IsReady = true;
        }

        /// <summary>
        /// Runs the REST checks in a fixed order: enabled check, mode, vessel details, catalogue,
        /// and the paper portfolio only when the vessel allows paper charts. The enabled check,
        /// vessel details and portfolio are fatal and throw EvaluateException; mode and catalogue
        /// only report their errors. A busy wait precedes each step after the first.
        /// </summary>
        private void PerformRestApiMainChecks(NavBoxRestInitializeInfo navBoxInfo) {
            if (!this.CheckIfNavBoxCanBeUsedByNavTracker(navBoxInfo)) {
                throw new EvaluateException();
            }

            // Each wait polls every three seconds until the box is not busy. If a poll fails, the
            // EvaluateException it throws ends this pass.
            WaitWhileNavBoxIsBusy(navBoxInfo);

            this.CheckNavTrackerMode(navBoxInfo);

            WaitWhileNavBoxIsBusy(navBoxInfo);

            // Filled by GetVesselDetails, and false whenever that call fails; a failure throws
            // before the value is read.
            bool canHavePaperProducts;
            if (!this.GetVesselDetails(navBoxInfo, out canHavePaperProducts)) {
                throw new EvaluateException();
            }

            WaitWhileNavBoxIsBusy(navBoxInfo);

            this.CheckChartCatalogue(navBoxInfo, "ProductCatalog");
            // Example: when the vessel details report CanHavePaperCharts as false, the pass ends
            // after the catalogue check with no portfolio request.
            if (canHavePaperProducts) {
                WaitWhileNavBoxIsBusy(navBoxInfo);
                if (!this.CheckPaperPortfolio(navBoxInfo)) {
                    throw new EvaluateException();
                }
            }
        }

        /// <summary>
        /// Mirrors PerformRestApiMainChecks step for step. Each check opens a SOAP client to the
        /// box's host name instead of the REST API.
        /// </summary>
        private void PerformSoapMainChecks(NavBoxInfo navBoxInfo) {
            if (!this.CheckIfNavBoxCanBeUsedByNavTracker(navBoxInfo.HostName)) {
                throw new EvaluateException();
            }

            WaitWhileNavBoxIsBusy(navBoxInfo.HostName);

            this.CheckNavTrackerMode(navBoxInfo.HostName);

            WaitWhileNavBoxIsBusy(navBoxInfo.HostName);

            bool canHavePaperProducts;
            if (!this.GetVesselDetails(navBoxInfo.HostName, out canHavePaperProducts)) {
                throw new EvaluateException();
            }

            WaitWhileNavBoxIsBusy(navBoxInfo.HostName);

            this.CheckChartCatalogue(navBoxInfo.HostName, "ProductCatalog");
            if (canHavePaperProducts) {
                WaitWhileNavBoxIsBusy(navBoxInfo.HostName);
                if (!this.CheckPaperPortfolio(navBoxInfo.HostName)) {
                    throw new EvaluateException();
                }
            }
        }

        /// <summary>
        /// Gets NavBox info
        /// </summary>
        /// <returns></returns>
        private NavBoxInfo GetNavBoxInfo() {
            // Any exception anywhere in the search, including WMI query failures or an error
            // inside the loading task, is caught at the end and becomes an error entry and a null
            // result.
            try {
                // Walks WMI associations from USB disk drives to their partitions, and from each
                // partition to its logical disks. The first logical disk that holds the marker
                // database and yields loadable data wins.
                foreach (var drive in new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive where InterfaceType='USB'").Get()) {
                    foreach (var partition in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + drive["DeviceID"] + "'} " + "WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get()) {
                        foreach (var logicalDisk in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + "'} " + "WHERE AssocClass = Win32_LogicalDiskToPartition").Get()) {
                            // Name is a drive letter such as 'E:', so appending the separator
                            // gives 'E:\' as the root for the relative paths.
                            var pathToDisk = logicalDisk["Name"].ToString() + Path.DirectorySeparatorChar.ToString();
                            // Only drives holding this database file are treated as a NavStick;
                            // others are passed over without an entry.
                            if (File.Exists(pathToDisk + @"INFO\TELROVEL\InternalDB\NavSync.db3")) {
                                AddResult(new InfoItem(InfoItemType.Info, string.Format("Found USB drive {0}, which seems to be a NavStick", pathToDisk)));

                                var usbSerialNumber = NavSyncTransport.ExtractSerialNumber(drive);
                                // A drive whose serial number cannot be read is skipped, and the
                                // search moves on to the next logical disk.
                                if (usbSerialNumber == null) {
                                    AddResult(new InfoItem(InfoItemType.Error, "Cannot get USB drive serial number"));
                                    continue;
                                }

                                var navBoxInfoFile = Path.Combine(pathToDisk, NavBoxFileRelativePath);
                                // Without the connection data file the drive is skipped; the token
                                // file checked below is optional.
                                if (!File.Exists(Path.Combine(navBoxInfoFile))) {
                                    AddResult(new InfoItem(InfoItemType.Warning, "Cannot find file NavBoxInfo.xml"));
                                    continue;
                                }

                                var navBoxAccessCodeFile = Path.Combine(pathToDisk, NavBoxTokenFileRelativePath);
                                string navBoxToken = null;
                                if (File.Exists(Path.Combine(navBoxAccessCodeFile))) {
                                    // The whole file text becomes the token, without trimming.
                                    navBoxToken = File.ReadAllText(navBoxAccessCodeFile);
                                } else {
                                    AddResult(new InfoItem(InfoItemType.Warning, "Cannot find file APICredentials"));
                                }

                                AddResult(new InfoItem(InfoItemType.Info, "Loading NavBox info"));
                                NavBoxInfo info = null;
                                // The load runs on a pool task while this thread waits. An
                                // exception inside the task surfaces from Wait as an
                                // AggregateException and goes to the outer catch, ending the whole
                                // search with null instead of moving to another drive.
                                Task.Run(() => {
                                        info = NavBoxInfo.Load(navBoxInfoFile);
                                        info.Token = navBoxToken;
                                    }).Wait();
                                // The first successfully loaded stick is returned immediately, and
                                // no further drives are examined.
                                if (info != null) {
                                    AddResult(new InfoItem(InfoItemType.Info, "NavBox info from NavStick will be used..."));
                                    return info;
                                }
                                AddResult(new InfoItem(InfoItemType.Error, "Failed to read USB info"));
                            }
                        }
                    }
                }
                // Reached when no drive produced data; the cached connection string in the
                // settings is the fallback.
                AddResult(new InfoItem(InfoItemType.Warning, "NavStick has not been found"));

                var connectionString = CommonSettingsStorage.Instance.UserInfo.ConnectionString;
                if (string.IsNullOrWhiteSpace(connectionString)) {
                    AddResult(new InfoItem(InfoItemType.Warning, "Cached NavBox info has not been found"));
                    return null;
                }

                AddResult(new InfoItem(InfoItemType.Info, "Cached NavBox info has been found"));

                // The cached string holds serialized NavBoxInfo. A null result is reported here
                // and passed back to RunCheck, which then ends the run.
                var result = Serializer.DeserializeFromString<NavBoxInfo>(connectionString);
                if (result == null) {
                    AddResult(new InfoItem(InfoItemType.Error, "Failed to deserialize cached NavBox info"));
                } else {
                    AddResult(new InfoItem(InfoItemType.Info, "Cached NavBox info will be used"));
                }

                return result;
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "[GetNavBoxInfo] Unexpected error.", e.Message));
                return null;
            }
        }

        /// <summary>
        /// Builds a one-line header and a multi-line detail text. Any exception while formatting is
        /// swallowed, so this logging step cannot stop the run.
        /// </summary>
        private void LogNavBoxInfo(NavBoxInfo info) {
            try {
                var connectionString = "Navbox hostname is " + info.HostName;
                var information = "Version: " + info.Version
                                  + "\nInstalled: " + info.Installed.ToString("u") + "\nSystem ID: " + info.SysID +
                                  "\n" + (string.IsNullOrEmpty(info.Token) ? "NavBox Token is not found" : "NavBox Token is found") +
                                  "\nUSB serial number " + info.UsbSerialNumber +
                                  "\n" + (string.IsNullOrEmpty(info.AccessCode) ? "AccessCode is not found" : "AccessCode is found");

                AddResult(new InfoItem(InfoItemType.Info, connectionString, information));
            } catch {
                // Nothing to do
            }
        }

        /// <summary>
        /// Tries to resolve DNS name
        /// </summary>
        /// <param name="name">DNS name</param>
        /// <returns>Returns true if name can be resolved</returns>
        private bool ResolveDnsName(string name) {
            // Any lookup exception, such as an unknown host, is reported and yields false, which
            // makes RunCheck fall back to network discovery.
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Resolving DNS name " + name));
                var info = string.Empty;
                var hosts = Dns.GetHostAddresses(name);

                // An empty address list is treated the same as a failed lookup.
                if (hosts == null || hosts.Length < 1) {
                    AddResult(new InfoItem(InfoItemType.Error, "Cannot resolve DNS name " + name, null));
                    return false;
                }

                // Addresses are joined one per line; two addresses a and b give 'a\nb' after the
                // trailing newline is trimmed.
                foreach (var host in hosts) {
                    info += host.ToString();
                    info += "\n";
                }
                info = info.TrimEnd('\n');
                AddResult(new InfoItem(InfoItemType.Info, "DNS name " + name + " has been resolved", info));
                return true;
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Failed to resolve DNS name " + name, "Exception: " + e.Message));
                return false;
            }
        }

        /// <summary>
        /// Provide security initialization
        /// </summary>
        private bool InitializeSecurity(NavBoxInfo navBoxInfo) {
            // Contacts the security info service over HTTP on port 8007 using the
            // 'ServerSecurityInfoServiceEndpoint' configuration, then prepares message security
            // for the later SOAP calls.
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Trying to connect to the NavBox"));

                DateTime serverTime;
                using (var infoService = new ServerSecurityInfoServiceClient("ServerSecurityInfoServiceEndpoint", string.Format("http://{0}:8007/NavBoxServiceHosting/SecurityInfoService", navBoxInfo.HostName)))
                {
                    // The server's time is stored as the credentials' reference time, and its XML
                    // RSA key is loaded into the shared cryptographer. Both live on
                    // NavBoxTransportSecurity state, not on the client disposed here.
                    var serverSecurityInfo = infoService.GetServerInfo();
                    NavBoxTransportSecurity.Credentials.ServerDateTime = serverSecurityInfo.DateTime;
                    serverTime = serverSecurityInfo.DateTime;
                    NavBoxTransportSecurity.Cryptographer.RsaServiceProvider.FromXmlString(serverSecurityInfo.XmlKey);
                }

                string userName;
                string password;
                // User name and password are derived from the access code and USB serial number in
                // the connection data, then handed to the message inspector. This happens after
                // the service call, so a failed call leaves them unset.
                NavBoxTransport.GetNavBoxCredentials(navBoxInfo.AccessCode, navBoxInfo.UsbSerialNumber, out userName, out password);
                NavBoxTransportSecurity.ClientMessageInspector.SetCredentials(userName, password);

                AddResult(new InfoItem(InfoItemType.Info, "Successfully connected to the NavBox"));
                // Displays the box time through the UI DateTimeConverter with the 'Full_UTC'
                // parameter.
                AddResult(new InfoItem(InfoItemType.Info, "NavBox time is " + new DateTimeConverter().Convert(serverTime, null, "Full_UTC", null)));

                return true;
            } catch (EndpointNotFoundException) {
                // A missing endpoint gets its own entry naming the base address; all other
                // failures are reported with their message below.
                AddResult(new InfoItem(InfoItemType.Error, "Failed to connect to " + string.Format("http://{0}:8007", navBoxInfo.HostName)));
                return false;
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Connection to the NavBox failed", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Checks NavTracker mode
        /// </summary>
        private void CheckNavTrackerMode(NavBoxRestInitializeInfo info) {
            // Failures here are reported but never fatal. The method returns nothing and catches
            // every exception, so the pass continues with the vessel check.
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Checking NavTracker mode..."));
                using (var apiClient = GetNavBoxInternalApiClient(info)) {

                    var result = apiClient.NavTracker.GetMode();
                    // A missing update date becomes DateTime.MinValue, printed as '0001-01-01
                    // 00:00:00Z'.
                    var timeStamp = result.UpdateDate.GetValueOrDefault();
                    NavTrackerMode navMode;
                    // The mode string is parsed case-insensitively, so 'navbox' maps to NavBox.
                    // Enum.TryParse also accepts numeric strings. Any parsed value other than
                    // NavStick or NavBox is reported as Online; an empty or unparseable string is
                    // an error.
                    if (!string.IsNullOrEmpty(result.Mode) && Enum.TryParse(result.Mode, true, out navMode)) {
                        switch (navMode) {
                            case NavTrackerMode.NavStick:
                                AddResult(new InfoItem(InfoItemType.Info, "NavTracker mode: NavStick"));
                                break;
                            case NavTrackerMode.NavBox:
                                AddResult(new InfoItem(InfoItemType.Info, "NavTracker mode: NavBox"));
                                break;
                            default:
                                AddResult(new InfoItem(InfoItemType.Info, "NavTracker mode: Online"));
                                break;
                        }

                        AddResult(new InfoItem(InfoItemType.Info, string.Format("TimeStamp : {0}", timeStamp.ToString("u"))));
                    } else {
                        AddResult(new InfoItem(InfoItemType.Error, "Failed to check NavTracker mode."));
                    }
                }
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error has happened while cheching NavTracker mode", e.Message));
            }
        }

        /// <summary>
        /// Produces the same report as the REST overload. Here the SOAP call returns a status code
        /// and passes the mode and time as out values; a non-success status is shown by name.
        /// </summary>
        private void CheckNavTrackerMode(string hostName) {
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Checking NavTracker mode..."));
                using (var navBoxClient = this.GetNavBoxClient(hostName)) {
                    NavTrackerMode result;
                    System.DateTime timeStamp;
                    var res = navBoxClient.NavTrackerGetMode(out result, out timeStamp);
                    if (res == ZalroVan.NavBoxService.Result.Succeeded)
                    {
                        switch (result) {
                            case NavTrackerMode.NavStick:
                                AddResult(new InfoItem(InfoItemType.Info, "NavTracker mode: NavStick"));
                                break;
                            case NavTrackerMode.NavBox:
                                AddResult(new InfoItem(InfoItemType.Info, "NavTracker mode: NavBox"));
                                break;
                            default:
                                AddResult(new InfoItem(InfoItemType.Info, "NavTracker mode: Online"));
                                break;
                        }

                        AddResult(new InfoItem(InfoItemType.Info, string.Format("TimeStamp : {0}", timeStamp.ToString("u"))));
                    } else {
                        AddResult(new InfoItem(InfoItemType.Error, string.Format("Failed to check NavTracker mode. Result {0}", res)));
                    }
                }
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error has happened while cheching NavTracker mode", e.Message));
            }
        }

        /// <summary>
        /// Uses a client without credentials, so only reachability of the REST endpoint is tested.
        /// Any exception yields false after being reported.
        /// </summary>
        private bool IsConnected(NavBoxRestInitializeInfo info) {
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Trying to connect to the NavBox with Rest Api..."));
                using (var apiClient = GetNavBoxInternalApiClient(info, false)) {

                    // Only whether the call succeeds matters; its return value is not used.
                    apiClient.Common.CheckConnection();

                    AddResult(new InfoItem(InfoItemType.Info, "Successfully connected to the NavBox with Rest Api"));
                    return true;
                }
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Connection to the NavBox with Rest Api failed", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Checks if NavBox can be used with NavTracker
        /// </summary>
        /// <returns>Returns true if NavBox can be used by NavTracker</returns>
        private bool CheckIfNavBoxCanBeUsedByNavTracker(string hostName) {
            // Two failures are distinguished: a non-success status from the call, and a successful
            // call reporting the feature disabled. Both return false, which the pass turns into
            // EvaluateException.
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Checking if NavBox can be used by NavTracker"));
                using (var navBoxClient = this.GetNavBoxClient(hostName)) {
                    bool result;
                    var res = navBoxClient.NavTrackerCheckEnabled(out result);
                    if (res != ZalroVan.NavBoxService.Result.Succeeded) {
                        AddResult(new InfoItem(InfoItemType.Error, string.Format("Failed to check if NavBox can be used by NavTracker. Result {0}", res)));
                        return false;
                    }
                    if (!result) {
                        AddResult(new InfoItem(InfoItemType.Error, "NavBox is not configured for using by NavTracker"));
                        return false;
                    }

                    AddResult(new InfoItem(InfoItemType.Info, "Succeeded."));
                    return true;
                }
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error has happened while cheching if NavBox can be used by NavTracker", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Checks if NavBox can be used with NavTracker
        /// </summary>
        /// <returns>Returns true if NavBox can be used by NavTracker</returns>
        private bool CheckIfNavBoxCanBeUsedByNavTracker(NavBoxRestInitializeInfo info) {
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Checking if NavBox with Rest Api can be used by NavTracker"));
                using (var apiClient = GetNavBoxInternalApiClient(info)) {
                    var result = apiClient.NavTracker.CheckEnabled();

                    // CheckEnabled returns a nullable flag; null is treated the same as false.
                    if (result == null || !result.Value) {
                        AddResult(new InfoItem(InfoItemType.Error, "NavBox is not configured for using by NavTracker"));
                        return false;
                    }

                    AddResult(new InfoItem(InfoItemType.Info, "Succeeded."));
                    return true;
                }
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error has happened while cheching if NavBox can be used by NavTracker", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Checks to ensure that NavBox is not busy before start other checking.
        /// </summary>
        private void WaitWhileNavBoxIsBusy(NavBoxRestInitializeInfo info) {
            // Waiting while NavBox is busy
            if (IsNavBoxBusy(info)) {
                // The warning is added once per wait, not once per poll. Each poll opens a new
                // authenticated client, and a failed poll throws EvaluateException out of this
                // loop.
                AddResult(new InfoItem(InfoItemType.Warning, "NavBox is busy. Waiting..."));
                do {
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(3));
                }
                while (IsNavBoxBusy(info));
            }
        }

        /// <summary>
        /// Checks to ensure that NavBox is not busy before start other checking.
        /// </summary>
        private void WaitWhileNavBoxIsBusy(string hostName) {
            // Waiting while NavBox is busy
            if (IsNavBoxBusy(hostName)) {
                // Same three-second polling, done over the SOAP security info service; the warning
                // appears once per wait.
                AddResult(new InfoItem(InfoItemType.Warning, "NavBox is busy. Waiting..."));
                do {
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(3));
                }
                while (IsNavBoxBusy(hostName));
            }
        }

        /// <summary>
        /// Gets vessel details
        /// </summary>
        /// <returns>Returns true if vessel details successfully retrieved</returns>
        private bool GetVesselDetails(string hostName, out bool canHavePaperProducts) {
            // The out flag is assigned first because C# requires it on every exit path. The catch
            // assigns it again, since the compiler cannot assume the try block got that far.
            try {
                canHavePaperProducts = false;

                AddResult(new InfoItem(InfoItemType.Info, "Trying to get vessel details..."));
                using (var navBoxClient = this.GetNavBoxClient(hostName)) {
                    VesselDetailOffline vessel;
                    var result = navBoxClient.NavTrackerGetVesselDetails(out vessel);
                    // A non-success status and a null vessel both return false, which the pass
                    // treats as fatal.
                    if (result != ZalroVan.NavBoxService.Result.Succeeded) {
                        AddResult(new InfoItem(InfoItemType.Error, "Failed to get vessel details", result.ToString()));
                        return false;
                    }

                    if (vessel == null) {
                        AddResult(new InfoItem(InfoItemType.Error, "Vessel details are null"));
                        return false;
                    }

                    canHavePaperProducts = vessel.CanHavePaperCharts;

                    var details = "Vessel name: " + vessel.Name + "\n";
                    // Only whether the operational area is blank is reported, not its content.
                    details += "Operational area " + (string.IsNullOrWhiteSpace(vessel.OperationalArea) ? "is empty" : "is not empty") + "\n";
                    // Example: a track of 120 points gives 'Vessel track contains 120 points, min
                    // date is ..., max date is ...', using the first and last points' timestamps
                    // as the dates. An empty track gives only the count, and a null track gives
                    // 'The vessel doesn't have track'.
                    details += vessel.Track != null ? string.Format("Vessel track contains {0} points", vessel.Track.Length) + (vessel.Track.Length > 0 ?
                        string.Format(", min date is {0}, max date is {1}", vessel.Track[0].Timestamp.ToString("u"), vessel.Track.Last().Timestamp.ToString("u")) : string.Empty) : "The vessel doesn't have track";

                    AddResult(new InfoItem(InfoItemType.Info, "Vessel info recieved:", details));
                    return true;
                }
            } catch (Exception e) {
                canHavePaperProducts = false;
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error occurred during retrieving vessel details", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Gets vessel details
        /// </summary>
        /// <returns>Returns true if vessel details successfully retrieved</returns>
        private bool GetVesselDetails(NavBoxRestInitializeInfo info, out bool canHavePaperProducts) {
            try {
                canHavePaperProducts = false;

                AddResult(new InfoItem(InfoItemType.Info, "Trying to get vessel details..."));
                using (var apiClient = GetNavBoxInternalApiClient(info)) {
                    var vessel = apiClient.NavTracker.GetVesselDetails();
                    // A null answer goes only to the application log, not to the result list; the
                    // caller's EvaluateException then produces the REST summary error.
                    if (vessel == null) {
                        Logger.Log(Logger.LoggingType.Error, "Filed to get vessel details from NavBox. VesselDetails is null", null);
                        return false;
                    }

                    // The REST model's flags and timestamps are nullable; missing values become
                    // false or DateTime.MinValue.
                    canHavePaperProducts = vessel.CanHavePaperCharts.GetValueOrDefault();

                    var details = "Vessel name: " + vessel.Name + "\n";
                    details += "Operational area " + (string.IsNullOrWhiteSpace(vessel.OperationalArea) ? "is empty" : "is not empty") + "\n";
                    details += vessel.Track != null ? string.Format("Vessel track contains {0} points", vessel.Track.Count) + (vessel.Track.Count > 0 ?
                        string.Format(", min date is {0}, max date is {1}", vessel.Track[0].Timestamp.GetValueOrDefault().ToString("u"),
                            vessel.Track.Last().Timestamp.GetValueOrDefault().ToString("u")) : string.Empty) : "The vessel doesn't have track";

                    AddResult(new InfoItem(InfoItemType.Info, "Vessel info recieved:", details));
                    return true;
                }
            } catch (Exception e) {
                canHavePaperProducts = false;
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error occurred during retrieving vessel details", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Never fatal: every failure is reported and the method returns. The call yields both the
        /// catalogue bytes and a detached header; a missing header stops the check with a warning
        /// before the version is read.
        /// </summary>
        private void CheckChartCatalogue(string hostName, string catalogueName) {
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Checking catalogue " + catalogueName + " ..."));
                using (var navBoxClient = this.GetNavBoxClient(hostName)) {
                    byte[] productCatalogue;
                    byte[] detachedHeaderFile;
                    var result = navBoxClient.NavTrackerGetChartCatalog(catalogueName, out productCatalogue, out detachedHeaderFile);
                    if (result != ZalroVan.NavBoxService.Result.Succeeded) {
                        AddResult(new InfoItem(InfoItemType.Error, "Failed to get catalogue data", result.ToString()));
                        return;
                    }

                    if (productCatalogue == null) {
                        AddResult(new InfoItem(InfoItemType.Error, "Catalogue data is null", result.ToString()));
                        return;
                    }

                    // Size is the byte count divided by 1024, shown with one decimal; 51200 bytes
                    // print as 'Catalogue size is 50.0Kb'.
                    AddResult(new InfoItem(InfoItemType.Info, string.Format("Catalogue size is {0:0.0}Kb", productCatalogue.Length / 1024.0)));

                    if (detachedHeaderFile == null) {
                        AddResult(new InfoItem(InfoItemType.Warning, "Catalogue version data is null"));
                        return;
                    }

                    // The version is read from the first four bytes of the catalogue data itself.
                    var version = this.GetCatalogVersion(new MemoryStream(productCatalogue));
                    AddResult(new InfoItem(InfoItemType.Info, "Catalogue version is " + version));
                }
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error while getting catalogue data", e.Message));
            }
        }

        /// <summary>
        /// Reads a single block of four bytes and converts it with BitConverter, which follows
        /// machine byte order (little-endian on x86 and x64); bytes 05 00 00 00 give 5. Fewer than
        /// four bytes throws, which both callers catch and report.
        /// </summary>
        private uint GetCatalogVersion(Stream stream) {
            var bytes = new byte[4];
            if (4 != stream.Read(bytes, 0, bytes.Length)) {
                throw new Exception("Failed to load catalog version");
            }

            return BitConverter.ToUInt32(bytes, 0);
        }

        /// <summary>
        /// Unlike the SOAP overload, the REST call returns a stream, so there is no size or header
        /// report. A null stream is an error, and the version comes from its first four bytes.
        /// </summary>
        private void CheckChartCatalogue(NavBoxRestInitializeInfo info, string catalogueName) {
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Checking catalogue " + catalogueName + " ..."));
                using (var apiClient = GetNavBoxInternalApiClient(info)) {

                    // Both passes request the 'ProductCatalog' catalogue.
                    var stream = apiClient.NavTracker.GetProductCatalog(catalogueName);

                    if (stream == null) {
                        AddResult(new InfoItem(InfoItemType.Error, "Failed to get catalogue data"));
                        return;
                    }

                    var version = this.GetCatalogVersion(stream);
                    AddResult(new InfoItem(InfoItemType.Info, "Catalogue version is " + version));
                }
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error while getting catalogue data", e.Message));
            }
        }

        /// <summary>
        /// Fatal on failure: a non-success status or a null collection returns false, and the pass
        /// then throws EvaluateException.
        /// </summary>
        private bool CheckPaperPortfolio(string hostName) {
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Checking paper portfolio..."));
                using (var navBoxClient = this.GetNavBoxClient(hostName)) {
                    EditedPaperPortfolioItem[] portfolio;
                    bool isPaperPortfolioDraft;
                    var result = navBoxClient.NavTrackerGetPaperPortfolio(out portfolio, out isPaperPortfolioDraft);
                    if (result != ZalroVan.NavBoxService.Result.Succeeded) {
                        AddResult(new InfoItem(InfoItemType.Error, "Failed to get paper portfolio", result.ToString()));
                        return false;
                    }

                    // The draft flag is reported before the null check, so it appears even when
                    // the collection is missing.
                    AddResult(new InfoItem(InfoItemType.Info, isPaperPortfolioDraft ? "Paper portfolio needs to be synchronized" : "Paper portfolio is syncronized"));

                    if (portfolio == null) {
                        AddResult(new InfoItem(InfoItemType.Error, "Paper portfolio collection is null"));
                        return false;
                    }

                    var data = string.Empty;
                    // As the message text states, product type 1 is counted as paper charts, type
                    // 2 as publications, and status 3 as active. Example: three type-1 items, two
                    // of them with status 3, give '3 (2 active) paper charts'. Items of other
                    // types count only in the total.
                    data += "There are " + portfolio.Count(i => 1 == i.ProductType).ToString() + " ("
                        + portfolio.Count(i => 1 == i.ProductType && 3 == i.Status).ToString()
                        + " active) paper charts\n";
                    data += "There are " + portfolio.Count(i => 2 == i.ProductType).ToString() + " ("
                        + portfolio.Count(i => 2 == i.ProductType && 3 == i.Status).ToString()
                        + " active) paper publications";

                    // The total covers every item, so it can exceed the sum of the two counts
                    // above.
                    AddResult(new InfoItem(InfoItemType.Info, "There are " + portfolio.Length.ToString() + " items in portfolio", data));
                }

                return true;
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error while checking paper portfolio", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Builds the same report as the SOAP overload from the REST response object. A null
        /// response or a null collection returns false, and a missing draft flag counts as
        /// synchronized.
        /// </summary>
        private bool CheckPaperPortfolio(NavBoxRestInitializeInfo info) {
            try {
                AddResult(new InfoItem(InfoItemType.Info, "Checking paper portfolio..."));
                using (var apiClient = GetNavBoxInternalApiClient(info)) {
                    var result = apiClient.NavTracker.GetPaperPortfolio();

                    if (result == null) {
                        AddResult(new InfoItem(InfoItemType.Error, "Failed to get paper portfolio"));
                        return false;
                    }

                    // The draft flag is reported before the collection's null check.
                    AddResult(new InfoItem(InfoItemType.Info, result.IsPaperPortfolioDraft.GetValueOrDefault() ? "Paper portfolio needs to be synchronized" : "Paper portfolio is syncronized"));

                    if (result.PaperPortfolio == null) {
                        AddResult(new InfoItem(InfoItemType.Error, "Paper portfolio collection is null"));
                        return false;
                    }

                    var portfolio = result.PaperPortfolio;

                    var data = string.Empty;
                    data += "There are " + portfolio.Count(i => 1 == i.ProductType).ToString() + " ("
                        + portfolio.Count(i => 1 == i.ProductType && 3 == i.Status).ToString()
                        + " active) paper charts\n";
                    data += "There are " + portfolio.Count(i => 2 == i.ProductType).ToString() + " ("
                        + portfolio.Count(i => 2 == i.ProductType && 3 == i.Status).ToString()
                        + " active) paper publications";

                    AddResult(new InfoItem(InfoItemType.Info, "There are " + portfolio.Count.ToString() + " items in portfolio", data));
                }

                return true;
            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Unexpected error while checking paper portfolio", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Checks if NavBox busy
        /// </summary>
        private bool IsNavBoxBusy(string hostName) {
            // Each poll opens a new security info service client. The bool returned by its
            // CheckConnection call is used as the busy flag, and true keeps WaitWhileNavBoxIsBusy
            // looping.
            try {
                using (var infoService = new ServerSecurityInfoServiceClient("ServerSecurityInfoServiceEndpoint", string.Format("http://{0}:8007/NavBoxServiceHosting/SecurityInfoService", hostName))) {
                    return infoService.CheckConnection();
                }
            } catch (Exception e) {
                // A failed poll is reported and turned into EvaluateException, so the surrounding
                // pass stops.
                AddResult(new InfoItem(InfoItemType.Error, "Failed to check if NavBox busy. Test stopped", e.Message));
                throw new EvaluateException();
            }
        }

        private bool IsNavBoxBusy(NavBoxRestInitializeInfo info) {
            try {
                using (var apiClient = GetNavBoxInternalApiClient(info)) {
                    var result = apiClient.Common.IsBusy();
                    // The API returns a nullable flag; null counts as not busy.
                    return result != null && (bool)result;
                }

            } catch (Exception e) {
                AddResult(new InfoItem(InfoItemType.Error, "Failed to check if NavBox busy. Test stopped", e.Message));
                throw new EvaluateException();
            }
        }

        /// <summary>
        /// Each call creates a new SOAP client for the NavBox service on HTTP port 8007, configured
        /// by the 'NavBoxEndpoint' entry; callers dispose it through using.
        /// </summary>
        private NavBoxClient GetNavBoxClient(string hostName) {
            return new NavBoxClient("NavBoxEndpoint", string.Format("http://{0}:8007/NavBoxServiceHosting/NavBox", hostName));
        }

        /// <summary>
        /// Builds a REST client for HTTPS port 8010 on the box. It returns null for null info or a
        /// null provider; the caller's first member access then throws, and its catch reports the
        /// error.
        /// </summary>
        private NavBoxInternalApiClient GetNavBoxInternalApiClient(NavBoxRestInitializeInfo info, bool isNeedAuth = true) {
            if (info == null || info.TokenProvider == null) return null;

            var uri = new Uri(string.Format(@"https://{0}:8010", info.HostName));
            // Without authentication, no credentials are attached. Otherwise the token provider
            // backs both the credentials and the response handler, so both use the same provider
            // instance.
            if (!isNeedAuth) {
                return new NavBoxInternalApiClient(uri, (ServiceClientCredentials)null);
            }
            return new NavBoxInternalApiClient(uri, new TokenCredentials(info.TokenProvider), new ZalroVan.OfflineTransport.NavBoxApi.Models.ResponseHandler(info.TokenProvider));
        }

        /// <summary>
        /// Add info result for displaying in UI
        /// </summary>
        /// <param name="item">result info</param>
        private void AddResult(InfoItem item) {
            // Invoke is synchronous, so the worker thread waits until the dispatcher has added the
            // item, which keeps entries in call order. The null-conditionals drop the item when
            // there is no current WPF application or dispatcher.
            Application.Current?.Dispatcher?.Invoke(() => {
                this.Result.Add(item);
            });
        }

        /// <summary>
        /// Logs system information
        /// </summary>
        private void AddSystemInfo() {
            try {
                var name = Dns.GetHostName();
                AddResult(new InfoItem(InfoItemType.Info, "HostName is " + name));

                // Resolves this machine's own name to list its addresses.
                var entry = Dns.GetHostEntry(name);

                var info = entry.AddressList.Where(address => System.Net.Sockets.AddressFamily.InterNetwork == address.AddressFamily)
                    .Aggregate(string.Empty, (current, item) => current + item + "\n");
                info = info.TrimEnd('\n');
                if (string.IsNullOrWhiteSpace(info)) {
                    info = "127.0.0.1";
                }

                AddResult(new InfoItem(InfoItemType.Info, "IP address(es) ", info));

                // The WMI Caption of the first operating system object is preferred. When it is
                // empty, Environment.OSVersion plus process bitness is used instead; otherwise
                // both are combined as '<caption> (<version string> x64)'.
                var osInfo = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get()
                                                   .Cast<ManagementObject>()
                                                   .Select(x => x.GetPropertyValue("Caption"))
                                                   .FirstOrDefault() as string;
                // Bitness reflects this process, not the operating system.
                var platform = Environment.Is64BitProcess ? "x64" : "x86";

                if (string.IsNullOrWhiteSpace(osInfo)) {
                    osInfo = Environment.OSVersion.VersionString + " " + platform;
                } else {
                    osInfo += " (" + Environment.OSVersion.VersionString + " " + platform + ")";
                }

                // Environment.Version is the common language runtime version.
                var frameWorkInfo = ".Net Framework version: " + Environment.Version;

                AddResult(new InfoItem(InfoItemType.Info, osInfo, frameWorkInfo));
            } catch {
                // Any failure in this method, including the DNS lookups above, produces this
                // single warning and lets the run continue.
                AddResult(new InfoItem(InfoItemType.Warning, "Cannot get OS version", null));
            }
        }

        #endregion Private methods

        #region Nested types

        /// <summary>
        /// Provides type of result info item
        /// </summary>
        public enum InfoItemType {
            Info,
            Warning,
            Error
        };

        /// <summary>
        /// Represents result item
        /// </summary>
        public class InfoItem {

            /// <summary>
            /// Contructor
            /// </summary>
            /// <param name="infoItemType">Type of info item</param>
            /// <param name="message">Short message</param>
            /// <param name="details">Item details</param>
            public InfoItem(InfoItemType infoItemType, string message, string details = null) {
                // The timestamp is taken in UTC when the item is created, which for AddResult is
                // before the item is marshalled to the dispatcher.
                this.TimeStamp = DateTime.UtcNow;
                this.InfoItemType = infoItemType;
                this.Message = message;
                this.Details = details;
            }

            /// <summary>
            /// Gets generation TimeStamp of item
            /// </summary>
            public DateTime TimeStamp { get; private set; }

            /// <summary>
            /// Gets the type of item
            /// </summary>
            public InfoItemType InfoItemType { get; private set; }

            /// <summary>
            /// Gets item message
            /// </summary>
            public string Message { get; private set; }

            /// <summary>
            /// Gets item details
            /// </summary>
            public string Details { get; private set; }
        }

        /// <summary>
        /// Carries the host and a TokenProvider for REST clients; RunCheck builds it once per run
        /// and passes it to every REST check.
        /// </summary>
        private class NavBoxRestInitializeInfo {
            public NavBoxRestInitializeInfo(string hostName, string navBoxToken, string clientHostName, string softwareName, string softwareVersion) {
                this.HostName = hostName;
                // The provider is created here from the host, token, client host name and software
                // name and version. It is never reassigned to null, so
                // GetNavBoxInternalApiClient's provider check passes for any instance.
                this.TokenProvider = new TokenProvider(hostName, navBoxToken, clientHostName, softwareName, softwareVersion);
            }

            public string HostName { get; private set; }

            public TokenProvider TokenProvider { get; private set; }
        }

        #endregion Nested types
    }
}
