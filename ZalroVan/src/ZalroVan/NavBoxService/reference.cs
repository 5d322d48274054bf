namespace ZalroVan.NavBoxService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VesselDetail", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VesselDetailOffline))]
    public partial class VesselDetail : Vessel {
        
        [System.Runtime.Serialization.OptionalField()]
        private PassagePlanInfo ActivePassagePlanField;
        
        [System.Runtime.Serialization.OptionalField()]
        private AdditionalProduct[] AdditionalProductsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanApproveSSAField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanEditOpAreaField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanEditPAYSField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanEditSSAField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanHaveAisDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanHaveExtendedReportsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanHavePAYSField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanHavePaperChartsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanHaveSSAField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanOrderAdpField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanOrderEnpField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanOrderNauticProductsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool CanOrderProductsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private CostYear[] CostsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int DataUpdateMaxSizeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EMailField;
        
        [System.Runtime.Serialization.OptionalField()]
        private EncDatabase ENCDatabaseField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool FixedFeeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool HasNtmOnNavstickField;
        
        [System.Runtime.Serialization.OptionalField()]
        private InvoiceInfo[] InvoicesField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsAllowManualNavBoxUpdateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsPreventDataAutoUpdateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsUsingOperationalAreaField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string LatestDestinationField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime LatestETAField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool LicensingByRouteField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Media[] MediasField;
        
        [System.Runtime.Serialization.OptionalField()]
        private NavBoxDetails[] NavBoxesField;
        
        [System.Runtime.Serialization.OptionalField()]
        private NavSync[] NavSyncsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private NavSystem[] NavSystemsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string OperationalAreaField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string PAYSAreaField;
        
        [System.Runtime.Serialization.OptionalField()]
        private PortfolioPaperChart[] PaperChartPortfolioField;
        
        [System.Runtime.Serialization.OptionalField()]
        private PortfolioPaperPublications[] PaperPublicationsPortfolioField;
        
        [System.Runtime.Serialization.OptionalField()]
        private PortfolioCell[] PortfolioField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool PreferPAYSField;
        
        [System.Runtime.Serialization.OptionalField()]
        private StandardSubscriptionAreaGroup SSAField;
        
        [System.Runtime.Serialization.OptionalField()]
        private StandardSubscriptionAreaGroup SSADraftField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Shipment[] ShipmentsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime StartDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string[] SubscriptionsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private TrackPoint[] TrackField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PassagePlanInfo ActivePassagePlan {
            get {
                return this.ActivePassagePlanField;
            }
            set {
                if ((object.ReferenceEquals(this.ActivePassagePlanField, value) != true)) {
                    this.ActivePassagePlanField = value;
                    this.RaisePropertyChanged("ActivePassagePlan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdditionalProduct[] AdditionalProducts {
            get {
                return this.AdditionalProductsField;
            }
            set {
                if ((object.ReferenceEquals(this.AdditionalProductsField, value) != true)) {
                    this.AdditionalProductsField = value;
                    this.RaisePropertyChanged("AdditionalProducts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanApproveSSA {
            get {
                return this.CanApproveSSAField;
            }
            set {
                if ((this.CanApproveSSAField.Equals(value) != true)) {
                    this.CanApproveSSAField = value;
                    this.RaisePropertyChanged("CanApproveSSA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditOpArea {
            get {
                return this.CanEditOpAreaField;
            }
            set {
                if ((this.CanEditOpAreaField.Equals(value) != true)) {
                    this.CanEditOpAreaField = value;
                    this.RaisePropertyChanged("CanEditOpArea");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditPAYS {
            get {
                return this.CanEditPAYSField;
            }
            set {
                if ((this.CanEditPAYSField.Equals(value) != true)) {
                    this.CanEditPAYSField = value;
                    this.RaisePropertyChanged("CanEditPAYS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditSSA {
            get {
                return this.CanEditSSAField;
            }
            set {
                if ((this.CanEditSSAField.Equals(value) != true)) {
                    this.CanEditSSAField = value;
                    this.RaisePropertyChanged("CanEditSSA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHaveAisData {
            get {
                return this.CanHaveAisDataField;
            }
            set {
                if ((this.CanHaveAisDataField.Equals(value) != true)) {
                    this.CanHaveAisDataField = value;
                    this.RaisePropertyChanged("CanHaveAisData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHaveExtendedReports {
            get {
                return this.CanHaveExtendedReportsField;
            }
            set {
                if ((this.CanHaveExtendedReportsField.Equals(value) != true)) {
                    this.CanHaveExtendedReportsField = value;
                    this.RaisePropertyChanged("CanHaveExtendedReports");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHavePAYS {
            get {
                return this.CanHavePAYSField;
            }
            set {
                if ((this.CanHavePAYSField.Equals(value) != true)) {
                    this.CanHavePAYSField = value;
                    this.RaisePropertyChanged("CanHavePAYS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHavePaperCharts {
            get {
                return this.CanHavePaperChartsField;
            }
            set {
                if ((this.CanHavePaperChartsField.Equals(value) != true)) {
                    this.CanHavePaperChartsField = value;
                    this.RaisePropertyChanged("CanHavePaperCharts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHaveSSA {
            get {
                return this.CanHaveSSAField;
            }
            set {
                if ((this.CanHaveSSAField.Equals(value) != true)) {
                    this.CanHaveSSAField = value;
                    this.RaisePropertyChanged("CanHaveSSA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanOrderAdp {
            get {
                return this.CanOrderAdpField;
            }
            set {
                if ((this.CanOrderAdpField.Equals(value) != true)) {
                    this.CanOrderAdpField = value;
                    this.RaisePropertyChanged("CanOrderAdp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanOrderEnp {
            get {
                return this.CanOrderEnpField;
            }
            set {
                if ((this.CanOrderEnpField.Equals(value) != true)) {
                    this.CanOrderEnpField = value;
                    this.RaisePropertyChanged("CanOrderEnp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanOrderNauticProducts {
            get {
                return this.CanOrderNauticProductsField;
            }
            set {
                if ((this.CanOrderNauticProductsField.Equals(value) != true)) {
                    this.CanOrderNauticProductsField = value;
                    this.RaisePropertyChanged("CanOrderNauticProducts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanOrderProducts {
            get {
                return this.CanOrderProductsField;
            }
            set {
                if ((this.CanOrderProductsField.Equals(value) != true)) {
                    this.CanOrderProductsField = value;
                    this.RaisePropertyChanged("CanOrderProducts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CostYear[] Costs {
            get {
                return this.CostsField;
            }
            set {
                if ((object.ReferenceEquals(this.CostsField, value) != true)) {
                    this.CostsField = value;
                    this.RaisePropertyChanged("Costs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DataUpdateMaxSize {
            get {
                return this.DataUpdateMaxSizeField;
            }
            set {
                if ((this.DataUpdateMaxSizeField.Equals(value) != true)) {
                    this.DataUpdateMaxSizeField = value;
                    this.RaisePropertyChanged("DataUpdateMaxSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EMail {
            get {
                return this.EMailField;
            }
            set {
                if ((object.ReferenceEquals(this.EMailField, value) != true)) {
                    this.EMailField = value;
                    this.RaisePropertyChanged("EMail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EncDatabase ENCDatabase {
            get {
                return this.ENCDatabaseField;
            }
            set {
                if ((this.ENCDatabaseField.Equals(value) != true)) {
                    this.ENCDatabaseField = value;
                    this.RaisePropertyChanged("ENCDatabase");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FixedFee {
            get {
                return this.FixedFeeField;
            }
            set {
                if ((this.FixedFeeField.Equals(value) != true)) {
                    this.FixedFeeField = value;
                    this.RaisePropertyChanged("FixedFee");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasNtmOnNavstick {
            get {
                return this.HasNtmOnNavstickField;
            }
            set {
                if ((this.HasNtmOnNavstickField.Equals(value) != true)) {
                    this.HasNtmOnNavstickField = value;
                    this.RaisePropertyChanged("HasNtmOnNavstick");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InvoiceInfo[] Invoices {
            get {
                return this.InvoicesField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoicesField, value) != true)) {
                    this.InvoicesField = value;
                    this.RaisePropertyChanged("Invoices");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAllowManualNavBoxUpdate {
            get {
                return this.IsAllowManualNavBoxUpdateField;
            }
            set {
                if ((this.IsAllowManualNavBoxUpdateField.Equals(value) != true)) {
                    this.IsAllowManualNavBoxUpdateField = value;
                    this.RaisePropertyChanged("IsAllowManualNavBoxUpdate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPreventDataAutoUpdate {
            get {
                return this.IsPreventDataAutoUpdateField;
            }
            set {
                if ((this.IsPreventDataAutoUpdateField.Equals(value) != true)) {
                    this.IsPreventDataAutoUpdateField = value;
                    this.RaisePropertyChanged("IsPreventDataAutoUpdate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUsingOperationalArea {
            get {
                return this.IsUsingOperationalAreaField;
            }
            set {
                if ((this.IsUsingOperationalAreaField.Equals(value) != true)) {
                    this.IsUsingOperationalAreaField = value;
                    this.RaisePropertyChanged("IsUsingOperationalArea");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LatestDestination {
            get {
                return this.LatestDestinationField;
            }
            set {
                if ((object.ReferenceEquals(this.LatestDestinationField, value) != true)) {
                    this.LatestDestinationField = value;
                    this.RaisePropertyChanged("LatestDestination");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LatestETA {
            get {
                return this.LatestETAField;
            }
            set {
                if ((this.LatestETAField.Equals(value) != true)) {
                    this.LatestETAField = value;
                    this.RaisePropertyChanged("LatestETA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LicensingByRoute {
            get {
                return this.LicensingByRouteField;
            }
            set {
                if ((this.LicensingByRouteField.Equals(value) != true)) {
                    this.LicensingByRouteField = value;
                    this.RaisePropertyChanged("LicensingByRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Media[] Medias {
            get {
                return this.MediasField;
            }
            set {
                if ((object.ReferenceEquals(this.MediasField, value) != true)) {
                    this.MediasField = value;
                    this.RaisePropertyChanged("Medias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NavBoxDetails[] NavBoxes {
            get {
                return this.NavBoxesField;
            }
            set {
                if ((object.ReferenceEquals(this.NavBoxesField, value) != true)) {
                    this.NavBoxesField = value;
                    this.RaisePropertyChanged("NavBoxes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NavSync[] NavSyncs {
            get {
                return this.NavSyncsField;
            }
            set {
                if ((object.ReferenceEquals(this.NavSyncsField, value) != true)) {
                    this.NavSyncsField = value;
                    this.RaisePropertyChanged("NavSyncs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NavSystem[] NavSystems {
            get {
                return this.NavSystemsField;
            }
            set {
                if ((object.ReferenceEquals(this.NavSystemsField, value) != true)) {
                    this.NavSystemsField = value;
                    this.RaisePropertyChanged("NavSystems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OperationalArea {
            get {
                return this.OperationalAreaField;
            }
            set {
                if ((object.ReferenceEquals(this.OperationalAreaField, value) != true)) {
                    this.OperationalAreaField = value;
                    this.RaisePropertyChanged("OperationalArea");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PAYSArea {
            get {
                return this.PAYSAreaField;
            }
            set {
                if ((object.ReferenceEquals(this.PAYSAreaField, value) != true)) {
                    this.PAYSAreaField = value;
                    this.RaisePropertyChanged("PAYSArea");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PortfolioPaperChart[] PaperChartPortfolio {
            get {
                return this.PaperChartPortfolioField;
            }
            set {
                if ((object.ReferenceEquals(this.PaperChartPortfolioField, value) != true)) {
                    this.PaperChartPortfolioField = value;
                    this.RaisePropertyChanged("PaperChartPortfolio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PortfolioPaperPublications[] PaperPublicationsPortfolio {
            get {
                return this.PaperPublicationsPortfolioField;
            }
            set {
                if ((object.ReferenceEquals(this.PaperPublicationsPortfolioField, value) != true)) {
                    this.PaperPublicationsPortfolioField = value;
                    this.RaisePropertyChanged("PaperPublicationsPortfolio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PortfolioCell[] Portfolio {
            get {
                return this.PortfolioField;
            }
            set {
                if ((object.ReferenceEquals(this.PortfolioField, value) != true)) {
                    this.PortfolioField = value;
                    this.RaisePropertyChanged("Portfolio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreferPAYS {
            get {
                return this.PreferPAYSField;
            }
            set {
                if ((this.PreferPAYSField.Equals(value) != true)) {
                    this.PreferPAYSField = value;
                    this.RaisePropertyChanged("PreferPAYS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StandardSubscriptionAreaGroup SSA {
            get {
                return this.SSAField;
            }
            set {
                if ((object.ReferenceEquals(this.SSAField, value) != true)) {
                    this.SSAField = value;
                    this.RaisePropertyChanged("SSA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StandardSubscriptionAreaGroup SSADraft {
            get {
                return this.SSADraftField;
            }
            set {
                if ((object.ReferenceEquals(this.SSADraftField, value) != true)) {
                    this.SSADraftField = value;
                    this.RaisePropertyChanged("SSADraft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Shipment[] Shipments {
            get {
                return this.ShipmentsField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipmentsField, value) != true)) {
                    this.ShipmentsField = value;
                    this.RaisePropertyChanged("Shipments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((this.StartDateField.Equals(value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Subscriptions {
            get {
                return this.SubscriptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.SubscriptionsField, value) != true)) {
                    this.SubscriptionsField = value;
                    this.RaisePropertyChanged("Subscriptions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TrackPoint[] Track {
            get {
                return this.TrackField;
            }
            set {
                if ((object.ReferenceEquals(this.TrackField, value) != true)) {
                    this.TrackField = value;
                    this.RaisePropertyChanged("Track");
                }
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VesselDetailOffline", Namespace="http://schemas.datacontract.org/2004/07/NavTracker.OfflineTransport")]
    public partial class VesselDetailOffline : VesselDetail {
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsNotUsingOperationalAreaField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IsOperationalAreaDraftField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNotUsingOperationalArea {
            get {
                return this.IsNotUsingOperationalAreaField;
            }
            set {
                if ((this.IsNotUsingOperationalAreaField.Equals(value) != true)) {
                    this.IsNotUsingOperationalAreaField = value;
                    this.RaisePropertyChanged("IsNotUsingOperationalArea");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOperationalAreaDraft {
            get {
                return this.IsOperationalAreaDraftField;
            }
            set {
                if ((this.IsOperationalAreaDraftField.Equals(value) != true)) {
                    this.IsOperationalAreaDraftField = value;
                    this.RaisePropertyChanged("IsOperationalAreaDraft");
                }
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpeedRangeInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class SpeedRangeInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private uint RangeColorField;
        
        [System.Runtime.Serialization.OptionalField()]
        private double RangeStartField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint RangeColor {
            get {
                return this.RangeColorField;
            }
            set {
                if ((this.RangeColorField.Equals(value) != true)) {
                    this.RangeColorField = value;
                    this.RaisePropertyChanged("RangeColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RangeStart {
            get {
                return this.RangeStartField;
            }
            set {
                if ((this.RangeStartField.Equals(value) != true)) {
                    this.RangeStartField = value;
                    this.RaisePropertyChanged("RangeStart");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PassagePlanInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PassagePlanDetails))]
    public partial class PassagePlanInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime ArrivalTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreationDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DepartureTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Route RouteField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ArrivalTime {
            get {
                return this.ArrivalTimeField;
            }
            set {
                if ((this.ArrivalTimeField.Equals(value) != true)) {
                    this.ArrivalTimeField = value;
                    this.RaisePropertyChanged("ArrivalTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DepartureTime {
            get {
                return this.DepartureTimeField;
            }
            set {
                if ((this.DepartureTimeField.Equals(value) != true)) {
                    this.DepartureTimeField = value;
                    this.RaisePropertyChanged("DepartureTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Route Route {
            get {
                return this.RouteField;
            }
            set {
                if ((object.ReferenceEquals(this.RouteField, value) != true)) {
                    this.RouteField = value;
                    this.RaisePropertyChanged("Route");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StandardSubscriptionAreaGroup", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class StandardSubscriptionAreaGroup : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string PortField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string RegionalField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TransitField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Port {
            get {
                return this.PortField;
            }
            set {
                if ((object.ReferenceEquals(this.PortField, value) != true)) {
                    this.PortField = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Regional {
            get {
                return this.RegionalField;
            }
            set {
                if ((object.ReferenceEquals(this.RegionalField, value) != true)) {
                    this.RegionalField = value;
                    this.RaisePropertyChanged("Regional");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Transit {
            get {
                return this.TransitField;
            }
            set {
                if ((object.ReferenceEquals(this.TransitField, value) != true)) {
                    this.TransitField = value;
                    this.RaisePropertyChanged("Transit");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalProduct", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class AdditionalProduct : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> ExpiryDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string GroupField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string ProductIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private byte ProductTypeIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool RenewableField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string TypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExpiryDate {
            get {
                return this.ExpiryDateField;
            }
            set {
                if ((this.ExpiryDateField.Equals(value) != true)) {
                    this.ExpiryDateField = value;
                    this.RaisePropertyChanged("ExpiryDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Group {
            get {
                return this.GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupField, value) != true)) {
                    this.GroupField = value;
                    this.RaisePropertyChanged("Group");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductId {
            get {
                return this.ProductIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductIdField, value) != true)) {
                    this.ProductIdField = value;
                    this.RaisePropertyChanged("ProductId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte ProductTypeId {
            get {
                return this.ProductTypeIdField;
            }
            set {
                if ((this.ProductTypeIdField.Equals(value) != true)) {
                    this.ProductTypeIdField = value;
                    this.RaisePropertyChanged("ProductTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Renewable {
            get {
                return this.RenewableField;
            }
            set {
                if ((this.RenewableField.Equals(value) != true)) {
                    this.RenewableField = value;
                    this.RaisePropertyChanged("Renewable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
