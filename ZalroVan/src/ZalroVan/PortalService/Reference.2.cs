/*
 * Defines the request and response message contracts that WCF uses to carry four portal
 * operations: two ways of fetching products for polygons, ordering products, and registering an
 * order. Each class is written as a wrapper element named after the operation in the tempuri.org
 * namespace. Its public fields become child elements, in the sequence set by each Order value. The
 * classes hold only data. A caller builds a request either field by field after the parameterless
 * constructor or in one step through the full constructor, and reads the matching response's
 * fields after the call.
 */
namespace ZalroVan.PortalService {
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members instead of into them; the
    /// same three attributes repeat on every class below.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductsForPolygon", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetProductsForPolygonRequest {
        
        /// <summary>
        /// Order fixes where each element sits inside the wrapper, so vesselId is written first and
        /// paper last; changing an Order value changes the wire layout, which must still match what
        /// the service expects.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselId;
        
        /// <summary>
        /// Polygons travel as plain strings; nothing here checks their format, count or whether the
        /// array is null or empty.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string[] polygons;
        
        /// <summary>
        /// The four flags follow the polygons as Orders 2 to 5, each written as its own boolean
        /// element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool enc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public bool adp;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public bool enp;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public bool paper;
        
        /// <summary>
        /// The empty constructor leaves vesselId at 0, the flags false and polygons null until the
        /// fields are set.
        /// </summary>
        public GetProductsForPolygonRequest() {
        }
        
        /// <summary>
        /// Each argument goes to the field of the same name. The array is stored by reference, not
        /// copied, so a caller who edits its array before the call changes what is sent.
        /// </summary>
        public GetProductsForPolygonRequest(int vesselId, string[] polygons, bool enc, bool adp, bool enp, bool paper) {
            this.vesselId = vesselId;
            this.polygons = polygons;
            this.enc = enc;
            this.adp = adp;
            this.enp = enp;
            this.paper = paper;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductsForPolygonResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetProductsForPolygonResponse {
        
        /// <summary>
        /// The result comes first at Order 0 and is named after the operation plus Result; currency
        /// is a second body element in the same wrapper, returned alongside the result.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CellOnRoute[] GetProductsForPolygonResult;
        
        /// <summary>
        /// Currency is one string for the whole response, not a value inside each CellOnRoute
        /// entry.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        public GetProductsForPolygonResponse() {
        }
        
        public GetProductsForPolygonResponse(CellOnRoute[] GetProductsForPolygonResult, string currency) {
            this.GetProductsForPolygonResult = GetProductsForPolygonResult;
            this.currency = currency;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductsForPolygon2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetProductsForPolygon2Request {
        
        /// <summary>
        /// This second variant keeps vesselId and polygons at Orders 0 and 1, but it replaces the
        /// four flags with a GroupInfo array at Order 2.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string[] polygons;
        
        /// <summary>
        /// The same GroupInfo type comes back in the response, so a caller can send groups and
        /// receive groups of that one shape.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public GroupInfo[] groupsInfo;
        
        public GetProductsForPolygon2Request() {
        }
        
        public GetProductsForPolygon2Request(int vesselId, string[] polygons, GroupInfo[] groupsInfo) {
            this.vesselId = vesselId;
            this.polygons = polygons;
            this.groupsInfo = groupsInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductsForPolygon2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetProductsForPolygon2Response {
        
        /// <summary>
        /// The result here is a GroupInfo array rather than CellOnRoute entries, with currency
        /// again as a separate element at Order 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GroupInfo[] GetProductsForPolygon2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string currency;
        
        public GetProductsForPolygon2Response() {
        }
        
        public GetProductsForPolygon2Response(GroupInfo[] GetProductsForPolygon2Result, string currency) {
            this.GetProductsForPolygon2Result = GetProductsForPolygon2Result;
            this.currency = currency;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OrderProducts", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class OrderProductsRequest {
        
        /// <summary>
        /// Element names come from field names, so vesselID with capital ID is a different wire
        /// name from the vesselId used by the other requests and must stay spelled this way.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselID;
        
        /// <summary>
        /// The array holds every license to order in one request; null or empty input is passed on
        /// unchanged.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LicenseOrderingInfo[] licenseOrderingInfos;
        
        public OrderProductsRequest() {
        }
        
        public OrderProductsRequest(int vesselID, LicenseOrderingInfo[] licenseOrderingInfos) {
            this.vesselID = vesselID;
            this.licenseOrderingInfos = licenseOrderingInfos;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OrderProductsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class OrderProductsResponse {
        
        /// <summary>
        /// One response wrapper carries four values: the status at Order 0, then orderId,
        /// updateResult and message at Orders 1 to 3.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LicensesOrderingStatus OrderProductsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int orderId;
        
        /// <summary>
        /// updateResult is a bare int whose codes are not defined in this file, so callers must
        /// interpret it elsewhere.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int updateResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string message;
        
        public OrderProductsResponse() {
        }
        
        /// <summary>
        /// Fields are set in Order sequence; like the other constructors, it does no checking.
        /// </summary>
        public OrderProductsResponse(LicensesOrderingStatus OrderProductsResult, int orderId, int updateResult, string message) {
            this.OrderProductsResult = OrderProductsResult;
            this.orderId = orderId;
            this.updateResult = updateResult;
            this.message = message;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterOrder", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RegisterOrderRequest {
        
        /// <summary>
        /// RegisterOrder takes a single LicenseOrderingInfo2 rather than an array of
        /// LicenseOrderingInfo, plus the ids of the routes it applies to.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int vesselId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LicenseOrderingInfo2 licenseOrderingInfo;
        
        /// <summary>
        /// The route ids go as an int array at Order 2; its length is not tied to anything else in
        /// the request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int[] routeIds;
        
        public RegisterOrderRequest() {
        }
        
        public RegisterOrderRequest(int vesselId, LicenseOrderingInfo2 licenseOrderingInfo, int[] routeIds) {
            this.vesselId = vesselId;
            this.licenseOrderingInfo = licenseOrderingInfo;
            this.routeIds = routeIds;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterOrderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RegisterOrderResponse {
        
        /// <summary>
        /// The layout matches OrderProductsResponse member for member, but the wrapper name
        /// differs, so one cannot be read as the other.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LicensesOrderingStatus RegisterOrderResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int orderId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int updateResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string message;
        
        public RegisterOrderResponse() {
        }
        
        /// <summary>
        /// Each argument is copied into its field in Order sequence, with no checks on its values.
        /// </summary>
        public RegisterOrderResponse(LicensesOrderingStatus RegisterOrderResult, int orderId, int updateResult, string message) {
            this.RegisterOrderResult = RegisterOrderResult;
            this.orderId = orderId;
            this.updateResult = updateResult;
            this.message = message;
        }
    }
}
