namespace ZalroVan.PortalService {


	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="OrderAdditionalProducts", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class OrderAdditionalProductsRequest {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public int VesselID;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public AdditionalProduct[] AdditionalProductOrderInfo;
        
		public OrderAdditionalProductsRequest() {
		}

		public OrderAdditionalProductsRequest(int VesselID, AdditionalProduct[] AdditionalProductOrderInfo) {
			this.VesselID = VesselID;
			this.AdditionalProductOrderInfo = AdditionalProductOrderInfo;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="OrderAdditionalProductsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class OrderAdditionalProductsResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public LicensesOrderingStatus OrderAdditionalProductsResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public int orderId;
        
		public OrderAdditionalProductsResponse() {
		}

		public OrderAdditionalProductsResponse(LicensesOrderingStatus OrderAdditionalProductsResult, int orderId) {
			this.OrderAdditionalProductsResult = OrderAdditionalProductsResult;
			this.orderId = orderId;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="RegisterNavStick", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class RegisterNavStickRequest {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public string navStickName;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public int imoNo;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
		public string vesselName;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
		public ECDIS[] ecdises;
        
		public RegisterNavStickRequest() {
		}

		public RegisterNavStickRequest(string navStickName, int imoNo, string vesselName, ECDIS[] ecdises) {
			this.navStickName = navStickName;
			this.imoNo = imoNo;
			this.vesselName = vesselName;
			this.ecdises = ecdises;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="RegisterNavStickResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class RegisterNavStickResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public int RegisterNavStickResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public string errorMessage;

		public RegisterNavStickResponse() {
		}

		public RegisterNavStickResponse(int RegisterNavStickResult, string errorMessage) {
			this.RegisterNavStickResult = RegisterNavStickResult;
			this.errorMessage = errorMessage;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="ApproveOrderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class ApproveOrderResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public bool ApproveOrderResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public string message;

		public ApproveOrderResponse() {
		}

		public ApproveOrderResponse(bool ApproveOrderResult, string message) {
			this.ApproveOrderResult = ApproveOrderResult;
			this.message = message;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="ApproveOrder2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class ApproveOrder2Response {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public int ApproveOrder2Result;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public string message;

		public ApproveOrder2Response() {
		}

		public ApproveOrder2Response(int ApproveOrder2Result, string message) {
			this.ApproveOrder2Result = ApproveOrder2Result;
			this.message = message;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="RejectOrderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class RejectOrderResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public bool RejectOrderResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public string message;

		public RejectOrderResponse() {
		}

		public RejectOrderResponse(bool RejectOrderResult, string message) {
			this.RejectOrderResult = RejectOrderResult;
			this.message = message;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdateStatusOverviewResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetUpdateStatusOverviewResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public UpdateStatusInfoNode[] GetUpdateStatusOverviewResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] pdfReport;

		public GetUpdateStatusOverviewResponse() {
		}

		public GetUpdateStatusOverviewResponse(UpdateStatusInfoNode[] GetUpdateStatusOverviewResult, byte[] pdfReport) {
			this.GetUpdateStatusOverviewResult = GetUpdateStatusOverviewResult;
			this.pdfReport = pdfReport;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetSubscriptionAndProductOverviewResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetSubscriptionAndProductOverviewResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public SubscriptionAndProductInfoNode[] GetSubscriptionAndProductOverviewResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] pdfReport;

		public GetSubscriptionAndProductOverviewResponse() {
		}

		public GetSubscriptionAndProductOverviewResponse(SubscriptionAndProductInfoNode[] GetSubscriptionAndProductOverviewResult, byte[] pdfReport) {
			this.GetSubscriptionAndProductOverviewResult = GetSubscriptionAndProductOverviewResult;
			this.pdfReport = pdfReport;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetAdpEnpOverviewResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetAdpEnpOverviewResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public AdpEnpInfoNode[] GetAdpEnpOverviewResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] pdfReport;
        
		public GetAdpEnpOverviewResponse() {
		}

		public GetAdpEnpOverviewResponse(AdpEnpInfoNode[] GetAdpEnpOverviewResult, byte[] pdfReport) {
			this.GetAdpEnpOverviewResult = GetAdpEnpOverviewResult;
			this.pdfReport = pdfReport;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetCostOverviewResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetCostOverviewResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public CostInfoNode[] GetCostOverviewResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] pdfReport;
        
		public GetCostOverviewResponse() {
		}
        
		public GetCostOverviewResponse(CostInfoNode[] GetCostOverviewResult, byte[] pdfReport) {
			this.GetCostOverviewResult = GetCostOverviewResult;
			this.pdfReport = pdfReport;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetCostOverview2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetCostOverview2Response {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public CostInfoNode2[] GetCostOverview2Result;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] pdfReport;
        
		public GetCostOverview2Response() {
		}
        
		public GetCostOverview2Response(CostInfoNode2[] GetCostOverview2Result, byte[] pdfReport) {
			this.GetCostOverview2Result = GetCostOverview2Result;
			this.pdfReport = pdfReport;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetCostOverview3Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetCostOverview3Response {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public CostInfoNode3[] GetCostOverview3Result;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] pdfReport;
        
		public GetCostOverview3Response() {
		}
        
		public GetCostOverview3Response(CostInfoNode3[] GetCostOverview3Result, byte[] pdfReport) {
			this.GetCostOverview3Result = GetCostOverview3Result;
			this.pdfReport = pdfReport;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselHistoricSpeedDistributionReport", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetVesselHistoricSpeedDistributionReportRequest {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public int vesselId;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public System.DateTime periodStart;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
		public System.DateTime periodEnd;
        
		public GetVesselHistoricSpeedDistributionReportRequest() {
		}
        
		public GetVesselHistoricSpeedDistributionReportRequest(int vesselId, System.DateTime periodStart, System.DateTime periodEnd) {
			this.vesselId = vesselId;
			this.periodStart = periodStart;
			this.periodEnd = periodEnd;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselHistoricSpeedDistributionReportResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetVesselHistoricSpeedDistributionReportResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public VesselHistoricSpeedDistribution GetVesselHistoricSpeedDistributionReportResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] binaryData;

		public GetVesselHistoricSpeedDistributionReportResponse() {
		}

		public GetVesselHistoricSpeedDistributionReportResponse(VesselHistoricSpeedDistribution GetVesselHistoricSpeedDistributionReportResult, byte[] binaryData) {
			this.GetVesselHistoricSpeedDistributionReportResult = GetVesselHistoricSpeedDistributionReportResult;
			this.binaryData = binaryData;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetFleetOperationalReport", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetFleetOperationalReportRequest {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public int customerId;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public System.DateTime periodStart;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
		public System.DateTime periodEnd;
        
		public GetFleetOperationalReportRequest() {
		}
        
		public GetFleetOperationalReportRequest(int customerId, System.DateTime periodStart, System.DateTime periodEnd) {
			this.customerId = customerId;
			this.periodStart = periodStart;
			this.periodEnd = periodEnd;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetFleetOperationalReportResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetFleetOperationalReportResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public OperationalReportNode[] GetFleetOperationalReportResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] binaryData;
        
		public GetFleetOperationalReportResponse() {
		}
        
		public GetFleetOperationalReportResponse(OperationalReportNode[] GetFleetOperationalReportResult, byte[] binaryData) {
			this.GetFleetOperationalReportResult = GetFleetOperationalReportResult;
			this.binaryData = binaryData;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselNoonReport", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetVesselNoonReportRequest {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public int vesselId;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public System.DateTime periodStart;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
		public System.DateTime periodEnd;

		public GetVesselNoonReportRequest() {
		}

		public GetVesselNoonReportRequest(int vesselId, System.DateTime periodStart, System.DateTime periodEnd) {
			this.vesselId = vesselId;
			this.periodStart = periodStart;
			this.periodEnd = periodEnd;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetVesselNoonReportResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetVesselNoonReportResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public VesselNoonReportData GetVesselNoonReportResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] binaryData;

		public GetVesselNoonReportResponse() {
		}

		public GetVesselNoonReportResponse(VesselNoonReportData GetVesselNoonReportResult, byte[] binaryData) {
			this.GetVesselNoonReportResult = GetVesselNoonReportResult;
			this.binaryData = binaryData;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetFleetNoonReport", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetFleetNoonReportRequest {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public int customerId;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public System.DateTime reportDate;
        
		public GetFleetNoonReportRequest() {
		}

		public GetFleetNoonReportRequest(int customerId, System.DateTime reportDate) {
			this.customerId = customerId;
			this.reportDate = reportDate;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetFleetNoonReportResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetFleetNoonReportResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public FleetNoonReportNode[] GetFleetNoonReportResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] binaryData;

		public GetFleetNoonReportResponse() {
		}

		public GetFleetNoonReportResponse(FleetNoonReportNode[] GetFleetNoonReportResult, byte[] binaryData) {
			this.GetFleetNoonReportResult = GetFleetNoonReportResult;
			this.binaryData = binaryData;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetFleetNoonReport2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetFleetNoonReport2Request {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public int customerId;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public System.DateTime reportDate;
        
		public GetFleetNoonReport2Request() {
		}
        
		public GetFleetNoonReport2Request(int customerId, System.DateTime reportDate) {
			this.customerId = customerId;
			this.reportDate = reportDate;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetFleetNoonReport2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetFleetNoonReport2Response {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public FleetNoonReportNode[] GetFleetNoonReport2Result;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public byte[] binaryData;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
		public AdditionalField[] fields;
        
		public GetFleetNoonReport2Response() {
		}

		public GetFleetNoonReport2Response(FleetNoonReportNode[] GetFleetNoonReport2Result, byte[] binaryData, AdditionalField[] fields) {
			this.GetFleetNoonReport2Result = GetFleetNoonReport2Result;
			this.binaryData = binaryData;
			this.fields = fields;
		}
	}

	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetTooLongTrackLegsInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetTooLongTrackLegsInfoResponse {
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public TooLongTrackLegInfo[] GetTooLongTrackLegsInfoResult;
        
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public int maxGapMinutes;
        
		public GetTooLongTrackLegsInfoResponse() {
		}

		public GetTooLongTrackLegsInfoResponse(TooLongTrackLegInfo[] GetTooLongTrackLegsInfoResult, int maxGapMinutes) {
			this.GetTooLongTrackLegsInfoResult = GetTooLongTrackLegsInfoResult;
			this.maxGapMinutes = maxGapMinutes;
		}
	}

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLatestNotifications", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLatestNotificationsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public System.DateTime from;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public NotificationServiceInfo[] services;

        public GetLatestNotificationsRequest() {
        }

        public GetLatestNotificationsRequest(System.DateTime from, NotificationServiceInfo[] services) {
            this.from = from;
            this.services = services;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLatestNotificationsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLatestNotificationsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public NotificationServiceInfo[] GetLatestNotificationsResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public System.DateTime timestamp;

        public GetLatestNotificationsResponse() {
        }

        public GetLatestNotificationsResponse(NotificationServiceInfo[] GetLatestNotificationsResult, System.DateTime timestamp) {
            this.GetLatestNotificationsResult = GetLatestNotificationsResult;
            this.timestamp = timestamp;
        }
    }
}
