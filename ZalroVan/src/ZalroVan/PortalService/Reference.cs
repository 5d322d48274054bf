#pragma warning disable 1591

namespace ZalroVan.PortalService {
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestNotifications2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLatestNotifications2Request {
        
        /// <summary>
        /// Order 0 makes this the first child of the GetLatestNotifications2 wrapper. No Name is
        /// given on the attribute, so the element name is the field name exactly as spelled, and
        /// renaming the field changes what is written to the wire.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime from;
        
        /// <summary>
        /// Second body element, written after from because of its Order of 1. Nothing in this class
        /// checks the array, so a null or empty array is passed on as the caller set it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public NotificationServiceInfo[] services;
        
        /// <summary>
        /// Leaves from at DateTime's default value and services null. A caller using this
        /// constructor has to assign both public fields before the request is sent.
        /// </summary>
        public GetLatestNotifications2Request() {
        }
        
        /// <summary>
        /// Parameters come in the same sequence as the Order values, so a positional call lines up
        /// with the element layout in the wrapper.
        /// </summary>
        public GetLatestNotifications2Request(System.DateTime from, NotificationServiceInfo[] services) {
            this.from = from;
            // Only the array reference is stored, so later changes the caller makes to the same
            // array are visible through this request.
            this.services = services;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestNotifications2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLatestNotifications2Response {
        
        /// <summary>
        /// Order 0 holds the member whose name ends in Result. The other members of this response
        /// follow it as sibling elements inside the GetLatestNotifications2Response wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public NotificationServiceInfo[] GetLatestNotifications2Result;
        
        /// <summary>
        /// timestamp travels as its own element after the array, not inside any
        /// NotificationServiceInfo, so a reader takes the result and this value from the same
        /// response object.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime timestamp;
        
        /// <summary>
        /// Leaves the array null and timestamp at DateTime's default until the fields are assigned.
        /// </summary>
        public GetLatestNotifications2Response() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence: the result array first, then the timestamp.
        /// </summary>
        public GetLatestNotifications2Response(NotificationServiceInfo[] GetLatestNotifications2Result, System.DateTime timestamp) {
            this.GetLatestNotifications2Result = GetLatestNotifications2Result;
            this.timestamp = timestamp;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEstimatedSSACosts", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetEstimatedSSACostsRequest {
        
        /// <summary>
        /// vesselID is spelled with a capital ID. The element name follows that spelling, unlike
        /// the vesselId fields in several other requests in this namespace, so the two spellings
        /// produce different element names.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselID;
        
        /// <summary>
        /// Carries a StandardSubscriptionAreaGroup as the second element. The field name ssa
        /// becomes the element name as written.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public StandardSubscriptionAreaGroup ssa;
        
        /// <summary>
        /// vesselID starts at 0 and ssa at null when this constructor is used.
        /// </summary>
        public GetEstimatedSSACostsRequest() {
        }
        
        /// <summary>
        /// Argument sequence matches the Order values 0 and 1.
        /// </summary>
        public GetEstimatedSSACostsRequest(int vesselID, StandardSubscriptionAreaGroup ssa) {
            this.vesselID = vesselID;
            this.ssa = ssa;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEstimatedSSACostsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetEstimatedSSACostsResponse {
        
        /// <summary>
        /// A bool comes first in this response, and two Cost values follow as separate elements. A
        /// reader gets the flag and both costs from one response object.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetEstimatedSSACostsResult;
        
        /// <summary>
        /// Order 1 places initialCost directly after the bool result.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public Cost initialCost;
        
        /// <summary>
        /// yearlyCost is the last of the three body elements, at Order 2.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public Cost yearlyCost;
        
        /// <summary>
        /// Leaves the bool false and both Cost fields null until they are assigned.
        /// </summary>
        public GetEstimatedSSACostsResponse() {
        }
        
        /// <summary>
        /// Three arguments in Order sequence: the bool result, then initialCost, then yearlyCost.
        /// </summary>
        public GetEstimatedSSACostsResponse(bool GetEstimatedSSACostsResult, Cost initialCost, Cost yearlyCost) {
            this.GetEstimatedSSACostsResult = GetEstimatedSSACostsResult;
            this.initialCost = initialCost;
            this.yearlyCost = yearlyCost;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRouteQuotation", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetRouteQuotationRequest {
        
        /// <summary>
        /// The only body member, so the GetRouteQuotation wrapper holds a single routeID element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int routeID;
        
        /// <summary>
        /// routeID stays 0 until it is set.
        /// </summary>
        public GetRouteQuotationRequest() {
        }
        
        /// <summary>
        /// Stores the integer as given; no range check is made here, so 0 or negative values pass
        /// through unchanged.
        /// </summary>
        public GetRouteQuotationRequest(int routeID) {
            this.routeID = routeID;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRouteQuotationResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetRouteQuotationResponse {
        
        /// <summary>
        /// This response returns an array of CellOnRoute together with a currency string. The
        /// currency is a separate element after the array, not a field of each cell.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetRouteQuotationResult;
        
        /// <summary>
        /// Plain string at Order 1. It is stored as assigned, with no check for null or an empty
        /// value.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetRouteQuotationResponse() {
        }
        
        /// <summary>
        /// Result array first, then currency, matching the Order values.
        /// </summary>
        public GetRouteQuotationResponse(CellOnRoute[] GetRouteQuotationResult, string currency) {
            this.GetRouteQuotationResult = GetRouteQuotationResult;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRouteQuotation2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetRouteQuotation2Request {
        
        /// <summary>
        /// Same shape as GetRouteQuotationRequest, one routeID integer, but wrapped under the
        /// GetRouteQuotation2 element name instead.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int routeID;
        
        /// <summary>
        /// routeID stays 0 until it is set.
        /// </summary>
        public GetRouteQuotation2Request() {
        }
        
        /// <summary>
        /// Stores the integer as given, with no validation.
        /// </summary>
        public GetRouteQuotation2Request(int routeID) {
            this.routeID = routeID;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRouteQuotation2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetRouteQuotation2Response {
        
        /// <summary>
        /// Same layout as GetRouteQuotationResponse, a CellOnRoute array followed by currency. The
        /// result member is named after this operation, so its element name differs.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetRouteQuotation2Result;
        
        /// <summary>
        /// currency sits at Order 1, after the result array.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetRouteQuotation2Response() {
        }
        
        /// <summary>
        /// Takes the array and the currency string in Order sequence.
        /// </summary>
        public GetRouteQuotation2Response(CellOnRoute[] GetRouteQuotation2Result, string currency) {
            this.GetRouteQuotation2Result = GetRouteQuotation2Result;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRouteQuotation3", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetRouteQuotation3Request {
        
        /// <summary>
        /// Here the field is spelled routeId with a lower-case d, while the two earlier route
        /// requests use routeID. Each spelling becomes its own element name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int routeId;
        
        /// <summary>
        /// routeId stays 0 until it is set.
        /// </summary>
        public GetRouteQuotation3Request() {
        }
        
        /// <summary>
        /// Stores the integer as given.
        /// </summary>
        public GetRouteQuotation3Request(int routeId) {
            this.routeId = routeId;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRouteQuotation3Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetRouteQuotation3Response {
        
        /// <summary>
        /// Unlike the first two route quotation responses, the result here is a GroupInfo array
        /// rather than CellOnRoute.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GroupInfo[] GetRouteQuotation3Result;
        
        /// <summary>
        /// currency follows the GroupInfo array as the second element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetRouteQuotation3Response() {
        }
        
        /// <summary>
        /// GroupInfo array first, then currency, matching the Order values.
        /// </summary>
        public GetRouteQuotation3Response(GroupInfo[] GetRouteQuotation3Result, string currency) {
            this.GetRouteQuotation3Result = GetRouteQuotation3Result;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuotationForCells", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetQuotationForCellsRequest {
        
        /// <summary>
        /// vesselID again uses the capital ID spelling for its element name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselID;
        
        /// <summary>
        /// Cell names are sent as a string array. The constructor passes the array through without
        /// checking it for null, emptiness or duplicate entries.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string[] cellNames;
        
        /// <summary>
        /// vesselID starts at 0 and cellNames at null with this constructor.
        /// </summary>
        public GetQuotationForCellsRequest() {
        }
        
        /// <summary>
        /// Keeps the caller's array reference rather than a copy.
        /// </summary>
        public GetQuotationForCellsRequest(int vesselID, string[] cellNames) {
            this.vesselID = vesselID;
            this.cellNames = cellNames;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuotationForCellsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetQuotationForCellsResponse {
        
        /// <summary>
        /// Returns CellOnRoute entries plus a separate currency string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetQuotationForCellsResult;
        
        /// <summary>
        /// currency is the second body element, at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetQuotationForCellsResponse() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence.
        /// </summary>
        public GetQuotationForCellsResponse(CellOnRoute[] GetQuotationForCellsResult, string currency) {
            this.GetQuotationForCellsResult = GetQuotationForCellsResult;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuotationForCells2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetQuotationForCells2Request {
        
        /// <summary>
        /// vesselID at Order 0, in the same spelling as GetQuotationForCellsRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselID;
        
        /// <summary>
        /// Unlike GetQuotationForCellsRequest, this request sends full CellOnRoute objects instead
        /// of name strings. It uses the same type the responses in this namespace return.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public CellOnRoute[] cells;
        
        /// <summary>
        /// vesselID starts at 0 and cells at null with this constructor.
        /// </summary>
        public GetQuotationForCells2Request() {
        }
        
        /// <summary>
        /// Both values are stored unchanged, and the array is kept by reference.
        /// </summary>
        public GetQuotationForCells2Request(int vesselID, CellOnRoute[] cells) {
            this.vesselID = vesselID;
            this.cells = cells;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuotationForCells2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetQuotationForCells2Response {
        
        /// <summary>
        /// CellOnRoute array returned at Order 0.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetQuotationForCells2Result;
        
        /// <summary>
        /// currency follows the array at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetQuotationForCells2Response() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence.
        /// </summary>
        public GetQuotationForCells2Response(CellOnRoute[] GetQuotationForCells2Result, string currency) {
            this.GetQuotationForCells2Result = GetQuotationForCells2Result;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuotationForProducts", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetQuotationForProductsRequest {
        
        /// <summary>
        /// vesselId with a lower-case d, so its element name differs from the vesselID fields
        /// above.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselId;
        
        /// <summary>
        /// Products are identified by an array of ProductKey values, sent as the second element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ProductKey[] productKeys;
        
        /// <summary>
        /// vesselId starts at 0 and productKeys at null with this constructor.
        /// </summary>
        public GetQuotationForProductsRequest() {
        }
        
        /// <summary>
        /// Stores the id and the array reference as given.
        /// </summary>
        public GetQuotationForProductsRequest(int vesselId, ProductKey[] productKeys) {
            this.vesselId = vesselId;
            this.productKeys = productKeys;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuotationForProductsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetQuotationForProductsResponse {
        
        /// <summary>
        /// Product quotations come back as GroupInfo entries, like GetRouteQuotation3Response.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GroupInfo[] GetQuotationForProductsResult;
        
        /// <summary>
        /// currency is the second body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetQuotationForProductsResponse() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence.
        /// </summary>
        public GetQuotationForProductsResponse(GroupInfo[] GetQuotationForProductsResult, string currency) {
            this.GetQuotationForProductsResult = GetQuotationForProductsResult;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuotationForProducts2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetQuotationForProducts2Request {
        
        /// <summary>
        /// Same first two members as GetQuotationForProductsRequest, under a different wrapper
        /// name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselId;
        
        /// <summary>
        /// ProductKey array at Order 1, kept by reference.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ProductKey[] productKeys;
        
        /// <summary>
        /// traceParameter is the one member this request adds over GetQuotationForProductsRequest.
        /// It is appended last at Order 2, so the first two elements keep their positions.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string traceParameter;
        
        /// <summary>
        /// All three fields keep their defaults: 0 for vesselId and null for the array and the
        /// string.
        /// </summary>
        public GetQuotationForProducts2Request() {
        }
        
        /// <summary>
        /// Three arguments in Order sequence, with traceParameter last.
        /// </summary>
        public GetQuotationForProducts2Request(int vesselId, ProductKey[] productKeys, string traceParameter) {
            this.vesselId = vesselId;
            this.productKeys = productKeys;
            this.traceParameter = traceParameter;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetQuotationForProducts2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetQuotationForProducts2Response {
        
        /// <summary>
        /// GroupInfo array result, the same shape as GetQuotationForProductsResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GroupInfo[] GetQuotationForProducts2Result;
        
        /// <summary>
        /// currency follows the array at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetQuotationForProducts2Response() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence.
        /// </summary>
        public GetQuotationForProducts2Response(GroupInfo[] GetQuotationForProducts2Result, string currency) {
            this.GetQuotationForProducts2Result = GetQuotationForProducts2Result;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBasketQuotation", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetBasketQuotationRequest {
        
        /// <summary>
        /// vesselID in the capital ID spelling.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselID;
        
        /// <summary>
        /// The basket is sent as a single string. No parsing or validation happens in this class.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string basketContents;
        
        /// <summary>
        /// vesselID starts at 0 and basketContents at null with this constructor.
        /// </summary>
        public GetBasketQuotationRequest() {
        }
        
        /// <summary>
        /// Stores both values as given.
        /// </summary>
        public GetBasketQuotationRequest(int vesselID, string basketContents) {
            this.vesselID = vesselID;
            this.basketContents = basketContents;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBasketQuotationResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetBasketQuotationResponse {
        
        /// <summary>
        /// The basket quotation returns CellOnRoute entries and a currency string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetBasketQuotationResult;
        
        /// <summary>
        /// currency follows the array at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetBasketQuotationResponse() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence.
        /// </summary>
        public GetBasketQuotationResponse(CellOnRoute[] GetBasketQuotationResult, string currency) {
            this.GetBasketQuotationResult = GetBasketQuotationResult;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBasketQuotationForDatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetBasketQuotationForDatabaseRequest {
        
        /// <summary>
        /// This request is keyed by an EncDatabase value rather than a vessel integer, in the field
        /// spelled databaseID.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public EncDatabase databaseID;
        
        /// <summary>
        /// basketContents, plural, is the second element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string basketContents;
        
        /// <summary>
        /// wishedCurrency is sent as a string at Order 2. No format is enforced here.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string wishedCurrency;
        
        /// <summary>
        /// databaseID holds EncDatabase's default value and both strings are null until assigned.
        /// </summary>
        public GetBasketQuotationForDatabaseRequest() {
        }
        
        /// <summary>
        /// Three arguments in Order sequence: database, basket, currency.
        /// </summary>
        public GetBasketQuotationForDatabaseRequest(EncDatabase databaseID, string basketContents, string wishedCurrency) {
            this.databaseID = databaseID;
            this.basketContents = basketContents;
            this.wishedCurrency = wishedCurrency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBasketQuotationForDatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetBasketQuotationForDatabaseResponse {
        
        /// <summary>
        /// CellOnRoute array result at Order 0.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetBasketQuotationForDatabaseResult;
        
        /// <summary>
        /// currency follows the array at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetBasketQuotationForDatabaseResponse() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence.
        /// </summary>
        public GetBasketQuotationForDatabaseResponse(CellOnRoute[] GetBasketQuotationForDatabaseResult, string currency) {
            this.GetBasketQuotationForDatabaseResult = GetBasketQuotationForDatabaseResult;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBasketQuotationForDatabase2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetBasketQuotationForDatabase2Request {
        
        /// <summary>
        /// Spelled databaseId with a lower-case d, so its element name differs from
        /// GetBasketQuotationForDatabaseRequest even though the type and position match.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public EncDatabase databaseId;
        
        /// <summary>
        /// basketContents at Order 1, as in the first database variant.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string basketContents;
        
        /// <summary>
        /// wishedCurrency is the last element at Order 2.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string wishedCurrency;
        
        /// <summary>
        /// All fields keep their defaults until assigned.
        /// </summary>
        public GetBasketQuotationForDatabase2Request() {
        }
        
        /// <summary>
        /// Same argument sequence as the first database variant.
        /// </summary>
        public GetBasketQuotationForDatabase2Request(EncDatabase databaseId, string basketContents, string wishedCurrency) {
            this.databaseId = databaseId;
            this.basketContents = basketContents;
            this.wishedCurrency = wishedCurrency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBasketQuotationForDatabase2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetBasketQuotationForDatabase2Response {
        
        /// <summary>
        /// CellOnRoute array result at Order 0.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetBasketQuotationForDatabase2Result;
        
        /// <summary>
        /// currency follows the array at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetBasketQuotationForDatabase2Response() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence.
        /// </summary>
        public GetBasketQuotationForDatabase2Response(CellOnRoute[] GetBasketQuotationForDatabase2Result, string currency) {
            this.GetBasketQuotationForDatabase2Result = GetBasketQuotationForDatabase2Result;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCloQuotationForDatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCloQuotationForDatabaseRequest {
        
        /// <summary>
        /// EncDatabase at Order 0, spelled databaseID.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public EncDatabase databaseID;
        
        /// <summary>
        /// Unlike the basket requests, the file contents travel as a raw byte array rather than a
        /// string. The constructor keeps the caller's array reference.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public byte[] cloFileContents;
        
        /// <summary>
        /// wishedCurrency is the third and last element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string wishedCurrency;
        
        /// <summary>
        /// All fields keep their defaults until assigned.
        /// </summary>
        public GetCloQuotationForDatabaseRequest() {
        }
        
        /// <summary>
        /// Three arguments in Order sequence.
        /// </summary>
        public GetCloQuotationForDatabaseRequest(EncDatabase databaseID, byte[] cloFileContents, string wishedCurrency) {
            this.databaseID = databaseID;
            this.cloFileContents = cloFileContents;
            this.wishedCurrency = wishedCurrency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCloQuotationForDatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCloQuotationForDatabaseResponse {
        
        /// <summary>
        /// CellOnRoute array result at Order 0.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetCloQuotationForDatabaseResult;
        
        /// <summary>
        /// currency follows the array at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetCloQuotationForDatabaseResponse() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence.
        /// </summary>
        public GetCloQuotationForDatabaseResponse(CellOnRoute[] GetCloQuotationForDatabaseResult, string currency) {
            this.GetCloQuotationForDatabaseResult = GetCloQuotationForDatabaseResult;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRouteQuotationForDatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetRouteQuotationForDatabaseRequest {
        
        /// <summary>
        /// With seven body members, this is the largest request in the namespace. The string
        /// description is written first, at Order 0.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string routeBinaryDataDescription;
        
        /// <summary>
        /// The route itself goes as a byte array directly after its description.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public byte[] routeBinaryData;
        
        /// <summary>
        /// The database selector comes third here, not first as in the basket and file requests.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public EncDatabase databaseID;
        
        /// <summary>
        /// Integer defaultLicensingPeriod at Order 3. It is passed through unchecked, so 0 or
        /// negative values are sent as given.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int defaultLicensingPeriod;
        
        /// <summary>
        /// Boolean isPreferPays at Order 4, defaulting to false with the empty constructor.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public bool isPreferPays;
        
        /// <summary>
        /// corridorWidth is a double at Order 5. No unit or range is enforced in this class.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public double corridorWidth;
        
        /// <summary>
        /// wishedCurrency closes the body at Order 6.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string wishedCurrency;
        
        /// <summary>
        /// Every field keeps its default: null for the references, 0 for the numbers and false for
        /// the bool.
        /// </summary>
        public GetRouteQuotationForDatabaseRequest() {
        }
        
        /// <summary>
        /// Seven parameters in exactly the Order sequence. A caller passing arguments by position
        /// must keep this sequence, or values of matching types such as the two strings can land in
        /// the wrong field.
        /// </summary>
        public GetRouteQuotationForDatabaseRequest(string routeBinaryDataDescription, byte[] routeBinaryData, EncDatabase databaseID, int defaultLicensingPeriod, bool isPreferPays, double corridorWidth, string wishedCurrency) {
            this.routeBinaryDataDescription = routeBinaryDataDescription;
            this.routeBinaryData = routeBinaryData;
            this.databaseID = databaseID;
            this.defaultLicensingPeriod = defaultLicensingPeriod;
            this.isPreferPays = isPreferPays;
            this.corridorWidth = corridorWidth;
            this.wishedCurrency = wishedCurrency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRouteQuotationForDatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetRouteQuotationForDatabaseResponse {
        
        /// <summary>
        /// The result member has the type GetRouteQuotationResult. With five members, this is the
        /// largest response in the namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GetRouteQuotationResult GetRouteQuotationForDatabaseResult;
        
        /// <summary>
        /// The cells array comes back as a separate element next to the result object.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public CellOnRoute[] cells;
        
        /// <summary>
        /// currency at Order 2, after the cells.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string currency;
        
        /// <summary>
        /// reportData is returned as raw bytes at Order 3. Nothing here interprets them.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public byte[] reportData;
        
        /// <summary>
        /// A Route object closes the response at Order 4.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public Route route;
        
        /// <summary>
        /// All five fields start null with this constructor.
        /// </summary>
        public GetRouteQuotationForDatabaseResponse() {
        }
        
        /// <summary>
        /// Five arguments in Order sequence, from the result object through the route.
        /// </summary>
        public GetRouteQuotationForDatabaseResponse(GetRouteQuotationResult GetRouteQuotationForDatabaseResult, CellOnRoute[] cells, string currency, byte[] reportData, Route route) {
            this.GetRouteQuotationForDatabaseResult = GetRouteQuotationForDatabaseResult;
            this.cells = cells;
            this.currency = currency;
            this.reportData = reportData;
            this.route = route;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCellsFromBasketFile", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCellsFromBasketFileRequest {
        
        /// <summary>
        /// vesselId with a lower-case d.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselId;
        
        /// <summary>
        /// Spelled basketContent, singular, while the quotation requests use basketContents. The
        /// element names differ accordingly.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string basketContent;
        
        /// <summary>
        /// vesselId starts at 0 and basketContent at null with this constructor.
        /// </summary>
        public GetCellsFromBasketFileRequest() {
        }
        
        /// <summary>
        /// Stores both values as given.
        /// </summary>
        public GetCellsFromBasketFileRequest(int vesselId, string basketContent) {
            this.vesselId = vesselId;
            this.basketContent = basketContent;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCellsFromBasketFileResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCellsFromBasketFileResponse {
        
        /// <summary>
        /// Returns CellOnRoute entries with a currency string, the same pair the basket quotation
        /// returns.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetCellsFromBasketFileResult;
        
        /// <summary>
        /// currency follows the array at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetCellsFromBasketFileResponse() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence.
        /// </summary>
        public GetCellsFromBasketFileResponse(CellOnRoute[] GetCellsFromBasketFileResult, string currency) {
            this.GetCellsFromBasketFileResult = GetCellsFromBasketFileResult;
            this.currency = currency;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductsFromBasketContent", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetProductsFromBasketContentRequest {
        
        /// <summary>
        /// vesselId with a lower-case d, the same as GetCellsFromBasketFileRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselId;
        
        /// <summary>
        /// Singular basketContent, matching GetCellsFromBasketFileRequest, so both requests share
        /// one body shape under different wrapper names.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string basketContent;
        
        /// <summary>
        /// vesselId starts at 0 and basketContent at null with this constructor.
        /// </summary>
        public GetProductsFromBasketContentRequest() {
        }
        
        /// <summary>
        /// Stores both values as given.
        /// </summary>
        public GetProductsFromBasketContentRequest(int vesselId, string basketContent) {
            this.vesselId = vesselId;
            this.basketContent = basketContent;
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductsFromBasketContentResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetProductsFromBasketContentResponse {
        
        /// <summary>
        /// Where the cells variant returns CellOnRoute, this one returns a GroupInfo array.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GroupInfo[] GetProductsFromBasketContentResult;
        
        /// <summary>
        /// currency follows the array at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        /// <summary>
        /// Both fields start null with this constructor.
        /// </summary>
        public GetProductsFromBasketContentResponse() {
        }
        
        /// <summary>
        /// Arguments follow the Order sequence, the GroupInfo array and then currency.
        /// </summary>
        public GetProductsFromBasketContentResponse(GroupInfo[] GetProductsFromBasketContentResult, string currency) {
            this.GetProductsFromBasketContentResult = GetProductsFromBasketContentResult;
            this.currency = currency;
        }
    }
}

#pragma warning restore 1591
