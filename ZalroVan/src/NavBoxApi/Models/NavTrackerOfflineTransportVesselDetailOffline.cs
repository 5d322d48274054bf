/*
 * Carries the detail record of one vessel as a JSON data contract: feature flags, operational and
 * subscription areas, portfolios, costs, invoices, hardware lists, track and identity fields.
 * Every JsonProperty key is the same as its property name, so Newtonsoft.Json reads and writes
 * keys such as CanHaveSSA and IMONo unchanged. The type only holds values, and the constructor
 * copies its arguments into properties. No member links the flags to each other, the draft areas
 * to the active ones, or the two ends of the time range.
 */
namespace NavBoxApi.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public partial class NavTrackerOfflineTransportVesselDetailOffline
    {
        /// <summary>
        /// Initializes a new instance of the
        /// NavTrackerOfflineTransportVesselDetailOffline class.
        /// </summary>
        public NavTrackerOfflineTransportVesselDetailOffline() { }

        /// <summary>
        /// Initializes a new instance of the
        /// NavTrackerOfflineTransportVesselDetailOffline class.
        /// </summary>
        public NavTrackerOfflineTransportVesselDetailOffline(bool? isOperationalAreaDraft = default(bool?), bool? isNotUsingOperationalArea = default(bool?), NavBoxPortalServicePassagePlanInfo activePassagePlan = default(NavBoxPortalServicePassagePlanInfo), IList<NavBoxPortalServiceAdditionalProduct> additionalProducts = default(IList<NavBoxPortalServiceAdditionalProduct>), bool? canApproveSSA = default(bool?), bool? canEditOpArea = default(bool?), bool? canEditPAYS = default(bool?), bool? canEditSSA = default(bool?), bool? canHaveAisData = default(bool?), bool? canHaveExtendedReports = default(bool?), bool? canHavePAYS = default(bool?), bool? canHavePaperCharts = default(bool?), bool? canHaveSSA = default(bool?), bool? canOrderAdp = default(bool?), bool? canOrderEnp = default(bool?), bool? canOrderNauticProducts = default(bool?), bool? canOrderProducts = default(bool?), IList<NavBoxPortalServiceCostYear> costs = default(IList<NavBoxPortalServiceCostYear>), int? dataUpdateMaxSize = default(int?), string eMail = default(string), string eNCDatabase = default(string), bool? fixedFee = default(bool?), bool? hasNtmOnNavstick = default(bool?), IList<NavBoxPortalServiceInvoiceInfo> invoices = default(IList<NavBoxPortalServiceInvoiceInfo>), bool? isAllowManualNavBoxUpdate = default(bool?), bool? isPreventDataAutoUpdate = default(bool?), bool? isUsingOperationalArea = default(bool?), string latestDestination = default(string), DateTime? latestETA = default(DateTime?), bool? licensingByRoute = default(bool?), IList<NavBoxPortalServiceMedia> medias = default(IList<NavBoxPortalServiceMedia>), IList<NavBoxPortalServiceNavBoxDetails> navBoxes = default(IList<NavBoxPortalServiceNavBoxDetails>), IList<NavBoxPortalServiceNavSync> navSyncs = default(IList<NavBoxPortalServiceNavSync>), IList<NavBoxPortalServiceNavSystem> navSystems = default(IList<NavBoxPortalServiceNavSystem>), string operationalArea = default(string), string pAYSArea = default(string), IList<NavBoxPortalServicePortfolioPaperChart> paperChartPortfolio = default(IList<NavBoxPortalServicePortfolioPaperChart>), IList<NavBoxPortalServicePortfolioPaperPublications> paperPublicationsPortfolio = default(IList<NavBoxPortalServicePortfolioPaperPublications>), IList<NavBoxPortalServicePortfolioCell> portfolio = default(IList<NavBoxPortalServicePortfolioCell>), bool? preferPAYS = default(bool?), NavBoxPortalServiceStandardSubscriptionAreaGroup sSA = default(NavBoxPortalServiceStandardSubscriptionAreaGroup), NavBoxPortalServiceStandardSubscriptionAreaGroup sSADraft = default(NavBoxPortalServiceStandardSubscriptionAreaGroup), IList<NavBoxPortalServiceShipment> shipments = default(IList<NavBoxPortalServiceShipment>), DateTime? startDate = default(DateTime?), IList<string> subscriptions = default(IList<string>), IList<NavBoxPortalServiceTrackPoint> track = default(IList<NavBoxPortalServiceTrackPoint>), bool? canViewFinanceInfo = default(bool?), int? customerID = default(int?), int? id = default(int?), int? iMONo = default(int?), bool? isSpeedRangesActive = default(bool?), int? mMSINo = default(int?), string name = default(string), bool? pendingApproval = default(bool?), bool? pendingSSA = default(bool?), NavBoxPortalServiceTrackPoint position = default(NavBoxPortalServiceTrackPoint), IList<NavBoxPortalServiceSpeedRangeInfo> speedRangeInfos = default(IList<NavBoxPortalServiceSpeedRangeInfo>), string status = default(string), DateTime? timeRangeEnd = default(DateTime?), DateTime? timeRangeStart = default(DateTime?))
        {
            // All 60 parameters default to null. Many neighbouring parameters are bool?, so a
            // positional call that swaps two of them still compiles and sets the wrong flags;
            // passing arguments by name avoids this.
            IsOperationalAreaDraft = isOperationalAreaDraft;
            // IsNotUsingOperationalArea is stored separately and is not derived from
            // IsUsingOperationalArea, which is assigned further down. Both may be true, both false
            // or both null, so code that reads one must not infer the other.
            IsNotUsingOperationalArea = isNotUsingOperationalArea;
            ActivePassagePlan = activePassagePlan;
            // List arguments are stored as the caller's references, not copied, so changing the
            // list after construction changes this object. A null argument leaves the property
            // null rather than empty.
            AdditionalProducts = additionalProducts;
            CanApproveSSA = canApproveSSA;
            CanEditOpArea = canEditOpArea;
            CanEditPAYS = canEditPAYS;
            CanEditSSA = canEditSSA;
            CanHaveAisData = canHaveAisData;
            CanHaveExtendedReports = canHaveExtendedReports;
            CanHavePAYS = canHavePAYS;
            CanHavePaperCharts = canHavePaperCharts;
            CanHaveSSA = canHaveSSA;
            CanOrderAdp = canOrderAdp;
            CanOrderEnp = canOrderEnp;
            CanOrderNauticProducts = canOrderNauticProducts;
            CanOrderProducts = canOrderProducts;
            Costs = costs;
            DataUpdateMaxSize = dataUpdateMaxSize;
            EMail = eMail;
            ENCDatabase = eNCDatabase;
            FixedFee = fixedFee;
            HasNtmOnNavstick = hasNtmOnNavstick;
            Invoices = invoices;
            IsAllowManualNavBoxUpdate = isAllowManualNavBoxUpdate;
            IsPreventDataAutoUpdate = isPreventDataAutoUpdate;
            IsUsingOperationalArea = isUsingOperationalArea;
            LatestDestination = latestDestination;
            LatestETA = latestETA;
            LicensingByRoute = licensingByRoute;
            Medias = medias;
            NavBoxes = navBoxes;
            NavSyncs = navSyncs;
            NavSystems = navSystems;
            OperationalArea = operationalArea;
            PAYSArea = pAYSArea;
            PaperChartPortfolio = paperChartPortfolio;
            PaperPublicationsPortfolio = paperPublicationsPortfolio;
            Portfolio = portfolio;
            PreferPAYS = preferPAYS;
            // SSA and SSADraft are two separate references. If the same
            // NavBoxPortalServiceStandardSubscriptionAreaGroup instance is passed for both, edits
            // made through the draft also change the active group.
            SSA = sSA;
            SSADraft = sSADraft;
            Shipments = shipments;
            StartDate = startDate;
            Subscriptions = subscriptions;
            Track = track;
            CanViewFinanceInfo = canViewFinanceInfo;
            CustomerID = customerID;
            ID = id;
            IMONo = iMONo;
            IsSpeedRangesActive = isSpeedRangesActive;
            MMSINo = mMSINo;
            Name = name;
            PendingApproval = pendingApproval;
            PendingSSA = pendingSSA;
            // Position and each Track element share the NavBoxPortalServiceTrackPoint type.
            // Position is set separately and does not have to equal any point in Track.
            Position = position;
            SpeedRangeInfos = speedRangeInfos;
            Status = status;
            TimeRangeEnd = timeRangeEnd;
            TimeRangeStart = timeRangeStart;
        }

        /// <summary>
        /// Each attribute repeats its property name, so renaming a property leaves its JSON key
        /// unchanged as long as the attribute stays. Changing the attribute text changes the key
        /// that is read and written.
        /// </summary>
        [JsonProperty(PropertyName = "IsOperationalAreaDraft")]
        public bool? IsOperationalAreaDraft { get; set; }

        [JsonProperty(PropertyName = "IsNotUsingOperationalArea")]
        public bool? IsNotUsingOperationalArea { get; set; }

        [JsonProperty(PropertyName = "ActivePassagePlan")]
        public NavBoxPortalServicePassagePlanInfo ActivePassagePlan { get; set; }

        [JsonProperty(PropertyName = "AdditionalProducts")]
        public IList<NavBoxPortalServiceAdditionalProduct> AdditionalProducts { get; set; }

        /// <summary>
        /// The Can flags have three states, and null (key absent or JSON null) is not the same as
        /// false. A check written as == true treats unknown as not allowed, while != false treats
        /// it as allowed.
        /// </summary>
        [JsonProperty(PropertyName = "CanApproveSSA")]
        public bool? CanApproveSSA { get; set; }

        [JsonProperty(PropertyName = "CanEditOpArea")]
        public bool? CanEditOpArea { get; set; }

        [JsonProperty(PropertyName = "CanEditPAYS")]
        public bool? CanEditPAYS { get; set; }

        [JsonProperty(PropertyName = "CanEditSSA")]
        public bool? CanEditSSA { get; set; }

        [JsonProperty(PropertyName = "CanHaveAisData")]
        public bool? CanHaveAisData { get; set; }

        [JsonProperty(PropertyName = "CanHaveExtendedReports")]
        public bool? CanHaveExtendedReports { get; set; }

        [JsonProperty(PropertyName = "CanHavePAYS")]
        public bool? CanHavePAYS { get; set; }

        [JsonProperty(PropertyName = "CanHavePaperCharts")]
        public bool? CanHavePaperCharts { get; set; }

        [JsonProperty(PropertyName = "CanHaveSSA")]
        public bool? CanHaveSSA { get; set; }

        [JsonProperty(PropertyName = "CanOrderAdp")]
        public bool? CanOrderAdp { get; set; }

        [JsonProperty(PropertyName = "CanOrderEnp")]
        public bool? CanOrderEnp { get; set; }

        [JsonProperty(PropertyName = "CanOrderNauticProducts")]
        public bool? CanOrderNauticProducts { get; set; }

        [JsonProperty(PropertyName = "CanOrderProducts")]
        public bool? CanOrderProducts { get; set; }

        [JsonProperty(PropertyName = "Costs")]
        public IList<NavBoxPortalServiceCostYear> Costs { get; set; }

        /// <summary>
        /// DataUpdateMaxSize is an int?, so an incoming JSON number above 2,147,483,647 makes
        /// Newtonsoft.Json fail the read rather than truncate the value.
        /// </summary>
        [JsonProperty(PropertyName = "DataUpdateMaxSize")]
        public int? DataUpdateMaxSize { get; set; }

        /// <summary>
        /// EMail and ENCDatabase are free strings; no format or length is checked.
        /// </summary>
        [JsonProperty(PropertyName = "EMail")]
        public string EMail { get; set; }

        [JsonProperty(PropertyName = "ENCDatabase")]
        public string ENCDatabase { get; set; }

        [JsonProperty(PropertyName = "FixedFee")]
        public bool? FixedFee { get; set; }

        [JsonProperty(PropertyName = "HasNtmOnNavstick")]
        public bool? HasNtmOnNavstick { get; set; }

        [JsonProperty(PropertyName = "Invoices")]
        public IList<NavBoxPortalServiceInvoiceInfo> Invoices { get; set; }

        [JsonProperty(PropertyName = "IsAllowManualNavBoxUpdate")]
        public bool? IsAllowManualNavBoxUpdate { get; set; }

        [JsonProperty(PropertyName = "IsPreventDataAutoUpdate")]
        public bool? IsPreventDataAutoUpdate { get; set; }

        [JsonProperty(PropertyName = "IsUsingOperationalArea")]
        public bool? IsUsingOperationalArea { get; set; }

        [JsonProperty(PropertyName = "LatestDestination")]
        public string LatestDestination { get; set; }

        [JsonProperty(PropertyName = "LatestETA")]
        public DateTime? LatestETA { get; set; }

        [JsonProperty(PropertyName = "LicensingByRoute")]
        public bool? LicensingByRoute { get; set; }

        [JsonProperty(PropertyName = "Medias")]
        public IList<NavBoxPortalServiceMedia> Medias { get; set; }

        [JsonProperty(PropertyName = "NavBoxes")]
        public IList<NavBoxPortalServiceNavBoxDetails> NavBoxes { get; set; }

        [JsonProperty(PropertyName = "NavSyncs")]
        public IList<NavBoxPortalServiceNavSync> NavSyncs { get; set; }

        [JsonProperty(PropertyName = "NavSystems")]
        public IList<NavBoxPortalServiceNavSystem> NavSystems { get; set; }

        /// <summary>
        /// OperationalArea and PAYSArea are plain strings kept apart from PreferPAYS and the usage
        /// flags. A value may be present even when IsUsingOperationalArea is false.
        /// </summary>
        [JsonProperty(PropertyName = "OperationalArea")]
        public string OperationalArea { get; set; }

        [JsonProperty(PropertyName = "PAYSArea")]
        public string PAYSArea { get; set; }

        [JsonProperty(PropertyName = "PaperChartPortfolio")]
        public IList<NavBoxPortalServicePortfolioPaperChart> PaperChartPortfolio { get; set; }

        [JsonProperty(PropertyName = "PaperPublicationsPortfolio")]
        public IList<NavBoxPortalServicePortfolioPaperPublications> PaperPublicationsPortfolio { get; set; }

        [JsonProperty(PropertyName = "Portfolio")]
        public IList<NavBoxPortalServicePortfolioCell> Portfolio { get; set; }

        [JsonProperty(PropertyName = "PreferPAYS")]
        public bool? PreferPAYS { get; set; }

        [JsonProperty(PropertyName = "SSA")]
        public NavBoxPortalServiceStandardSubscriptionAreaGroup SSA { get; set; }

        [JsonProperty(PropertyName = "SSADraft")]
        public NavBoxPortalServiceStandardSubscriptionAreaGroup SSADraft { get; set; }

        [JsonProperty(PropertyName = "Shipments")]
        public IList<NavBoxPortalServiceShipment> Shipments { get; set; }

        [JsonProperty(PropertyName = "StartDate")]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Subscriptions is a list of raw strings, kept in JSON order with duplicates left in
        /// place.
        /// </summary>
        [JsonProperty(PropertyName = "Subscriptions")]
        public IList<string> Subscriptions { get; set; }

        [JsonProperty(PropertyName = "Track")]
        public IList<NavBoxPortalServiceTrackPoint> Track { get; set; }

        [JsonProperty(PropertyName = "CanViewFinanceInfo")]
        public bool? CanViewFinanceInfo { get; set; }

        [JsonProperty(PropertyName = "CustomerID")]
        public int? CustomerID { get; set; }

        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        /// <summary>
        /// IMONo, MMSINo, CustomerID and ID share the int range. A JSON value beyond 2,147,483,647
        /// fails deserialization of the whole record rather than only this field.
        /// </summary>
        [JsonProperty(PropertyName = "IMONo")]
        public int? IMONo { get; set; }

        [JsonProperty(PropertyName = "IsSpeedRangesActive")]
        public bool? IsSpeedRangesActive { get; set; }

        [JsonProperty(PropertyName = "MMSINo")]
        public int? MMSINo { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// PendingApproval and PendingSSA are independent flags. Nothing sets them from SSADraft or
        /// IsOperationalAreaDraft, or clears them when those change.
        /// </summary>
        [JsonProperty(PropertyName = "PendingApproval")]
        public bool? PendingApproval { get; set; }

        [JsonProperty(PropertyName = "PendingSSA")]
        public bool? PendingSSA { get; set; }

        [JsonProperty(PropertyName = "Position")]
        public NavBoxPortalServiceTrackPoint Position { get; set; }

        /// <summary>
        /// SpeedRangeInfos is kept even when IsSpeedRangesActive is false or null; this class does
        /// not clear one based on the other.
        /// </summary>
        [JsonProperty(PropertyName = "SpeedRangeInfos")]
        public IList<NavBoxPortalServiceSpeedRangeInfo> SpeedRangeInfos { get; set; }

        [JsonProperty(PropertyName = "Status")]
        public string Status { get; set; }

        /// <summary>
        /// TimeRangeEnd comes before TimeRangeStart here and in the constructor, but JSON keys are
        /// matched by name, so this order does not affect reading. Nothing checks that the start
        /// comes before the end, so a reversed range is kept as sent.
        /// </summary>
        [JsonProperty(PropertyName = "TimeRangeEnd")]
        public DateTime? TimeRangeEnd { get; set; }

        [JsonProperty(PropertyName = "TimeRangeStart")]
        public DateTime? TimeRangeStart { get; set; }
    }
}
