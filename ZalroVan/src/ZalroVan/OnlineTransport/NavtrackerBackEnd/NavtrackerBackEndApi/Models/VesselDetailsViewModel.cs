/*
 * Builds a vessel view model from a portal VesselDetail2 record and answers capability and
 * permission questions from it. The constructor turns the record's boolean flags into two string
 * lists, Features and UserPermissionsOnVessel. It also folds the ENC database choice into
 * Subscriptions as an "EncDatabase-" prefixed entry. The read-only properties later look those
 * strings up again, so the strings written by the constructor and the strings queried below must
 * stay identical. Capability and permission getters cache their first answer in nullable fields.
 * Settable properties raise a change notification only when the new value differs from the stored
 * one.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using ZalroVan.PortalService;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class VesselDetailsViewModel : VesselBaseDataViewModel
    {
        private ZalroVan.BL.Routes.ActivePassagePlanOrRouteModel _activePassagePlanOrRouteModel = null;
        private bool _isOperationalAreaDraft = false;
        private bool _isPaperPortfolioDraft = false;
        private TrackPoint[] _track = null;
        /// <summary>
        /// Each nullable flag below caches a lookup in Features or UserPermissionsOnVessel. Null
        /// means not yet computed; once filled, a flag is never cleared, even if the list is later
        /// replaced.
        /// </summary>
        private bool? _canHavePays = null;
        private bool? _isUsingOperationalArea = null;
        private bool? _hasShipments = null;
        private bool? _canHaveExtendedReports = null;
        private bool? _canHavePaperCharts = null;
        private bool? _hasNtmOnNavstick = null;
        private bool? _canHaveAisData = null;
        private bool? _hasNavBoxes = null;
        private bool? _canEditOpArea = null;
        private bool? _canEditPays = null;
        private bool? _canEditSsa = null;
        private bool? _canApproveSsa = null;
        private bool? _canOrderProducts = null;
        private bool? _canOrderAdp = null;
        private bool? _canOrderEnp = null;
        private bool? _canOrderProductsByRoute = null;
        private bool? _havePendingApprovalOrders = null;
        private bool? _canUpdateNavBoxManually = null;
        private string _operationalArea = null;
        private IList<VesselSubscriptionItem> _subscriptions = null;
        private IList<string> _userPermissionsOnVessel = null;
        private Destination _latestDestination;

        /// <summary>
        /// Only the feature and permission names added here can be found by the cached getters
        /// below, which search for them by exact string.
        /// </summary>
        public VesselDetailsViewModel(VesselDetail2 portalVesselDetail)
            : base(portalVesselDetail)
        {
            // A null record leaves everything beyond the base data unset, so Features,
            // Subscriptions, Track and LatestDestination stay null. In that case the
            // subscription-based getters report false, EncDatabase reports NoENC and
            // EncSubscriptionType reports None.
            if (null == portalVesselDetail)
            {
                return;
            }

            this.Email = portalVesselDetail.EMail;
            // ErpData is always created for a non-null record, so the null check on ErpData in
            // EncSubscriptionType only matters for instances built by the other constructors.
            this.ErpData = new VesselErpData(portalVesselDetail.PreferPAYS, portalVesselDetail.FixedFee);
            this.OperationalArea = portalVesselDetail.OperationalArea;
            // Each name added here is the string a cached getter searches for. For example,
            // CanHavePAYS true adds "PAYS", which CanHavePays later finds.
            var vesselFeatures = new List<string>();
            if (portalVesselDetail.HasShipments)
            {
                vesselFeatures.Add("Shipments");
            }

            if (portalVesselDetail.CanHaveExtendedReports)
            {
                vesselFeatures.Add("ExtendedReports");
            }

            if (portalVesselDetail.CanHavePAYS)
            {
                vesselFeatures.Add("PAYS");
            }

            if (portalVesselDetail.CanHavePaperCharts)
            {
                vesselFeatures.Add("PaperCharts");
            }

            if (portalVesselDetail.IsUsingOperationalArea)
            {
                vesselFeatures.Add("OpArea");
            }

            if (portalVesselDetail.HasNtmOnNavstick)
            {
                vesselFeatures.Add("NtmOnNavstick");
            }

            if (portalVesselDetail.CanHaveAisData)
            {
                vesselFeatures.Add("AisData");
            }

            // NavBox comes from the array being non-empty rather than from a flag, so both a null
            // and an empty NavBoxes array leave it out.
            if (portalVesselDetail.NavBoxes != null && portalVesselDetail.NavBoxes.Length > 0)
            {
                vesselFeatures.Add("NavBox");
            }

            this.Features = vesselFeatures;

            // A null portal track gives a null Track rather than an empty array. Points keep their
            // order, and the portal's Timestamp is copied into TimeStamp.
            this.Track = portalVesselDetail.Track?.Select(p => new TrackPoint
            {
                Longitude = p.Longitude,
                Latitude = p.Latitude,
                Course = p.Course,
                Speed = p.Speed,
                TimeStamp = p.Timestamp,
                IsDummy = p.IsDummy
            }).ToArray();

            // Most permission getters search by nameof of their own property, so renaming a
            // property such as CanOrderAdp changes the searched string and it no longer matches
            // the literal added here. Three names differ from their source flag: LicensingByRoute
            // becomes "CanOrderProductsByRoute", PendingApproval becomes
            // "HavePendingApprovalOrders" and IsAllowManualNavBoxUpdate becomes
            // "CanUpdateNavBoxManually".
            var userPermissions = new List<string>();
            if (portalVesselDetail.CanEditOpArea)
            {
                userPermissions.Add("CanEditOpArea");
            }

            if (portalVesselDetail.CanEditPAYS)
            {
                userPermissions.Add("CanEditPAYS");
            }

            if (portalVesselDetail.CanEditSSA)
            {
                userPermissions.Add("CanEditSSA");
            }

            if (portalVesselDetail.CanApproveSSA)
            {
                userPermissions.Add("CanApproveSSA");
            }

            if (portalVesselDetail.CanOrderProducts)
            {
                userPermissions.Add("CanOrderProducts");
            }

            if (portalVesselDetail.CanOrderAdp)
            {
                userPermissions.Add("CanOrderAdp");
            }

            if (portalVesselDetail.CanOrderEnp)
            {
                userPermissions.Add("CanOrderEnp");
            }

            if (portalVesselDetail.LicensingByRoute)
            {
                userPermissions.Add("CanOrderProductsByRoute");
            }

            if (portalVesselDetail.PendingApproval)
            {
                userPermissions.Add("HavePendingApprovalOrders");
            }

            if (portalVesselDetail.IsAllowManualNavBoxUpdate)
            {
                userPermissions.Add("CanUpdateNavBoxManually");
            }

            this.UserPermissionsOnVessel = userPermissions;
            // A new Destination is built for every non-null record, so LatestDestination is
            // non-null even when ETA and destination carry nothing.
            this.LatestDestination = new Destination(portalVesselDetail.LatestETA, portalVesselDetail.LatestDestination);

            // The ENC database entry always goes first; for example, ENCDatabase AVCS gives
            // "EncDatabase-AVCS". EncDatabase takes the first item with this prefix, so a portal
            // subscription with the same prefix appended below never overrides it.
            var subscriptions = new List<VesselSubscriptionItem>
            {
                new VesselSubscriptionItem($"EncDatabase-{portalVesselDetail.ENCDatabase}")
            };

            // Portal subscription names are appended in their original order; a null or empty
            // array adds nothing.
            if (portalVesselDetail.Subscriptions != null && portalVesselDetail.Subscriptions.Length > 0)
            {
                subscriptions.AddRange(portalVesselDetail.Subscriptions.Select(s => new VesselSubscriptionItem(s)));
            }

            this.Subscriptions = subscriptions;
        }


        /// <summary>
        /// Only the Telrovel and AVCS chart databases get a subscription model; any other value,
        /// including NoENC, gives None before the PAYS checks run.
        /// </summary>
        public Enums.EncSubscriptionType EncSubscriptionType
        {
            get
            {
                if (Enums.EncDatabaseEnum.Telrovel != this.EncDatabase
                    && Enums.EncDatabaseEnum.AVCS != this.EncDatabase)
                {
                    return Enums.EncSubscriptionType.None;
                }

                // With an eligible database, a vessel without the PAYS feature gets the standard
                // subscription only, whatever ErpData prefers.
                if (false == this.CanHavePays)
                {
                    return Enums.EncSubscriptionType.StandardSubscriptionOnly;
                }

                // PreferPays is nullable, and a missing ErpData, a null PreferPays or false all
                // choose PreferStandardSubscription. Only an explicit true chooses PreferPays. For
                // example, AVCS with the PAYS feature and PreferPays null gives
                // PreferStandardSubscription.
                return null != this.ErpData && null != this.ErpData.PreferPays && true == this.ErpData.PreferPays.Value
                    ? Enums.EncSubscriptionType.PreferPays
                    : Enums.EncSubscriptionType.PreferStandardSubscription;
            }
        }

        public bool IsOperationalAreaDraft
        {
            get
            {
                return this._isOperationalAreaDraft;
            }
            set
            {
                // The setter notifies only on an actual change, so assigning the same value again
                // raises nothing; the other setters below follow the same pattern.
                if (value != this._isOperationalAreaDraft)
                {
                    _isOperationalAreaDraft = value;
                    RaisePropertyChanged(nameof(IsOperationalAreaDraft));
                }
            }
        }

        public bool IsPaperPortfolioDraft
        {
            get
            {
                return this._isPaperPortfolioDraft;
            }
            set
            {
                if (value != this._isPaperPortfolioDraft)
                {
                    _isPaperPortfolioDraft = value;
                    RaisePropertyChanged(nameof(IsPaperPortfolioDraft));
                }
            }
        }

        public bool IsHasPassagePlanning
        {
            get
            {
                // Matches a whole subscription name case-insensitively, so "passageplanning"
                // counts but "PassagePlanningPlus" does not. Null or empty names are skipped, and
                // a null list gives false. The three properties below apply the same rule with
                // their own names and, unlike the flags, recompute on every read.
                return null != this.Subscriptions
                    ? this.Subscriptions.Any(s => { return !string.IsNullOrEmpty(s.Name) && 0 == string.Compare(s.Name, "PassagePlanning", System.StringComparison.OrdinalIgnoreCase); })
                    : false;
            }
        }

        public bool IsHasWeatherInPositionReport
        {
            get
            {
                return null != this.Subscriptions
                    ? this.Subscriptions.Any(s => { return !string.IsNullOrEmpty(s.Name) && 0 == string.Compare(s.Name, "WeatherInPositionReport", System.StringComparison.OrdinalIgnoreCase); })
                    : false;
            }
        }

        public bool IsHasWeatherOnNavBox
        {
            get
            {
                return null != this.Subscriptions
                    ? this.Subscriptions.Any(s => { return !string.IsNullOrEmpty(s.Name) && 0 == string.Compare(s.Name, "WeatherOnNavBox", System.StringComparison.OrdinalIgnoreCase); })
                    : false;
            }
        }

        public bool IsHasProductsSubscriptionServices
        {
            get
            {
                return null != this.Subscriptions
                    ? this.Subscriptions.Any(s => { return !string.IsNullOrEmpty(s.Name) && 0 == string.Compare(s.Name, "ProductSubscriptionServices", System.StringComparison.OrdinalIgnoreCase); })
                    : false;
            }
        }

        public Enums.EncDatabaseEnum EncDatabase
        {
            get
            {
                var prefix = "EncDatabase-";
                // Only the first item with the prefix is examined. For an instance built from a
                // portal record, that is the constructor's own entry.
                var encDatabaseSubscription = this.Subscriptions?.FirstOrDefault(s => { return !string.IsNullOrEmpty(s.Name) && s.Name.StartsWith(prefix); });
                if (null != encDatabaseSubscription)
                {
                    // Each candidate enum value is turned back into text and compared ordinally,
                    // so the suffix must match the enum name exactly, including case. For example,
                    // "EncDatabase-Telrovel" gives Telrovel, while "EncDatabase-telrovel" matches
                    // nothing.
                    var encDatabaseEnumCollection = new Enums.EncDatabaseEnum[]
                    {
                        Enums.EncDatabaseEnum.NoENC,
                        Enums.EncDatabaseEnum.Primar,
                        Enums.EncDatabaseEnum.Telrovel,
                        Enums.EncDatabaseEnum.AVCS,
                    };

                    foreach (var enumValue in encDatabaseEnumCollection)
                    {
                        var enumName = $"{prefix}{enumValue}";
                        if (0 == string.CompareOrdinal(encDatabaseSubscription.Name, enumName))
                        {
                            return enumValue;
                        }
                    }
                }

                // An unknown suffix, a missing prefixed entry and a null list all end here as
                // NoENC, which EncSubscriptionType maps to None.
                return Enums.EncDatabaseEnum.NoENC;
            }
        }

        public bool IsSpeedRangesActive {
            get
            {
                // A null SpeedRangeInfo counts as inactive.
                return SpeedRangeInfo != null && SpeedRangeInfo.IsActive;
            }
        }

        public ZalroVan.BL.Routes.ActivePassagePlanOrRouteModel ActivePassagePlanOrRoute
        {
            get
            {
                return _activePassagePlanOrRouteModel;
            }

            set
            {
                if (_activePassagePlanOrRouteModel != value)
                {
                    _activePassagePlanOrRouteModel = value;
                    RaisePropertyChanged(nameof(ActivePassagePlanOrRoute));
                }
            }
        }

        public TrackPoint[] Track
        {
            get
            {
                return _track;
            }

            set
            {
                // Arrays compare by reference, so a new array with equal points still notifies,
                // while changing the current array in place does not.
                if (_track != value)
                {
                    _track = value;
                    RaisePropertyChanged(nameof(Track));
                }
            }
        }

        public bool CanHavePays
        {
            get
            {
                // The first read fixes the answer: the result of the Features lookup is stored,
                // and this property does not see later changes to Features. The other cached
                // getters behave the same way.
                if (false == this._canHavePays.HasValue)
                {
                    this._canHavePays = this.IsFeatureContainName("PAYS");
                }

                return this._canHavePays.Value;
            }
        }

        public bool IsUsingOperationalArea
        {
            get
            {
                if (false == this._isUsingOperationalArea.HasValue)
                {
                    this._isUsingOperationalArea = this.IsFeatureContainName("OpArea");
                }

                return this._isUsingOperationalArea.Value;
            }
        }

        public bool HasShipments
        {
            get
            {
                if (false == this._hasShipments.HasValue)
                {
                    this._hasShipments = this.IsFeatureContainName("Shipments");
                }

                return this._hasShipments.Value;
            }
        }

        public bool CanHaveExtendedReports
        {
            get
            {
                if (false == this._canHaveExtendedReports.HasValue)
                {
                    this._canHaveExtendedReports = this.IsFeatureContainName("ExtendedReports");
                }

                return this._canHaveExtendedReports.Value;
            }
        }

        public bool CanHavePaperCharts
        {
            get
            {
                if (false == this._canHavePaperCharts.HasValue)
                {
                    this._canHavePaperCharts = this.IsFeatureContainName("PaperCharts");
                }

                return this._canHavePaperCharts.Value;
            }
        }

        public bool HasNtmOnNavstick
        {
            get
            {
                if (false == this._hasNtmOnNavstick.HasValue)
                {
                    this._hasNtmOnNavstick = this.IsFeatureContainName("NtmOnNavstick");
                }

                return this._hasNtmOnNavstick.Value;
            }
        }

        public bool CanHaveAisData
        {
            get
            {
                if (false == this._canHaveAisData.HasValue)
                {
                    this._canHaveAisData = this.IsFeatureContainName("AisData");
                }

                return this._canHaveAisData.Value;
            }
        }

        public bool HasNavBoxes
        {
            get
            {
                if (false == this._hasNavBoxes.HasValue)
                {
                    this._hasNavBoxes = this.IsFeatureContainName("NavBox");
                }

                return this._hasNavBoxes.Value;
            }
        }

        public bool CanEditOpArea
        {
            get
            {
                if (false == this._canEditOpArea.HasValue)
                {
                    // nameof yields "CanEditOpArea", the same literal the constructor adds.
                    this._canEditOpArea = this.IsPermissionsContainName(nameof(this.CanEditOpArea));
                }

                return this._canEditOpArea.Value;
            }
        }

        public bool CanEditPays
        {
            get
            {
                if (false == this._canEditPays.HasValue)
                {
                    // A literal is needed because the property name CanEditPays differs in case
                    // from the stored "CanEditPAYS".
                    this._canEditPays = this.IsPermissionsContainName("CanEditPAYS");
                }

                return this._canEditPays.Value;
            }
        }

        public bool CanEditSsa
        {
            get
            {
                if (false == this._canEditSsa.HasValue)
                {
                    this._canEditSsa = this.IsPermissionsContainName("CanEditSSA");
                }

                return this._canEditSsa.Value;
            }
        }

        public bool CanApproveSsa
        {
            get
            {
                if (false == this._canApproveSsa.HasValue)
                {
                    this._canApproveSsa = this.IsPermissionsContainName("CanApproveSSA");
                }

                return this._canApproveSsa.Value;
            }
        }

        public bool CanOrderProducts
        {
            get
            {
                if (false == this._canOrderProducts.HasValue)
                {
                    this._canOrderProducts = this.IsPermissionsContainName(nameof(this.CanOrderProducts));
                }

                return this._canOrderProducts.Value;
            }
        }

        public bool CanOrderAdp
        {
            get
            {
                if (false == this._canOrderAdp.HasValue)
                {
                    this._canOrderAdp = this.IsPermissionsContainName(nameof(this.CanOrderAdp));
                }

                return this._canOrderAdp.Value;
            }
        }

        public bool CanOrderEnp
        {
            get
            {
                if (false == this._canOrderEnp.HasValue)
                {
                    this._canOrderEnp = this.IsPermissionsContainName(nameof(this.CanOrderEnp));
                }

                return this._canOrderEnp.Value;
            }
        }

        public bool CanOrderProductsByRoute
        {
            get
            {
                if (false == this._canOrderProductsByRoute.HasValue)
                {
                    // nameof gives "CanOrderProductsByRoute", the name the constructor stores for
                    // the LicensingByRoute flag.
                    this._canOrderProductsByRoute = this.IsPermissionsContainName(nameof(this.CanOrderProductsByRoute));
                }

                return this._canOrderProductsByRoute.Value;
            }
        }

        public bool HavePendingApprovalOrders
        {
            get
            {
                if (false == this._havePendingApprovalOrders.HasValue)
                {
                    this._havePendingApprovalOrders = this.IsPermissionsContainName(nameof(this.HavePendingApprovalOrders));
                }

                return this._havePendingApprovalOrders.Value;
            }
        }

        public bool CanUpdateNavBoxManually
        {
            get
            {
                if (false == this._canUpdateNavBoxManually.HasValue)
                {
                    this._canUpdateNavBoxManually = this.IsPermissionsContainName(nameof(this.CanUpdateNavBoxManually));
                }

                return this._canUpdateNavBoxManually.Value;
            }
        }

        public string OperationalArea
        {
            get
            {
                return this._operationalArea;
            }

            set
            {
                // Strings compare by value, so an equal string held in a different instance does
                // not notify.
                if (this._operationalArea != value)
                {
                    this._operationalArea = value;
                    RaisePropertyChanged(nameof(this.OperationalArea));
                }
            }
        }

        public IList<VesselSubscriptionItem> Subscriptions
        {
            get
            {
                return this._subscriptions;
            }

            set
            {
                // Comparison is by reference: replacing the list notifies, but adding to the
                // existing list does not. The subscription-based getters read the list again on
                // every call, so they see either change.
                if (this._subscriptions != value)
                {
                    this._subscriptions = value;
                    RaisePropertyChanged(nameof(this.Subscriptions));
                }
            }
        }

        public IList<string> UserPermissionsOnVessel
        {
            get
            {
                return this._userPermissionsOnVessel;
            }

            set
            {
                // Replacing this list notifies but does not reset permission flags that were
                // already cached, so those flags keep answering from the old list.
                if (this._userPermissionsOnVessel != value)
                {
                    this._userPermissionsOnVessel = value;
                    RaisePropertyChanged(nameof(this.UserPermissionsOnVessel));
                }
            }
        }

        public Destination LatestDestination
        {
            get
            {
                return this._latestDestination;
            }

            set
            {
                if (this._latestDestination != value)
                {
                    this._latestDestination = value;
                    RaisePropertyChanged(nameof(this.LatestDestination));
                }
            }
        }

        /// <summary>
        /// Both helpers pass the membership check to Utils.IsListContain, and each cached getter
        /// calls them only on its first read.
        /// </summary>
        private bool IsFeatureContainName(string name)
        {
            return ZalroVan.Auxiliary.Utils.IsListContain(this.Features, name);
        }

        private bool IsPermissionsContainName(string name)
        {
            return ZalroVan.Auxiliary.Utils.IsListContain(this.UserPermissionsOnVessel, name);
        }
    }
}
