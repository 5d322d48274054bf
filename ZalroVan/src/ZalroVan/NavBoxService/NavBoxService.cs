namespace ZalroVan.NavBoxService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoGetVoyageResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoGetVoyageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public ZalroVan.NavBoxService.Result DorvinoGetVoyageResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string vouageJson;
        
        public DorvinoGetVoyageResponse() {
        }
        
        public DorvinoGetVoyageResponse(ZalroVan.NavBoxService.Result DorvinoGetVoyageResult, string vouageJson) {
            this.DorvinoGetVoyageResult = DorvinoGetVoyageResult;
            this.vouageJson = vouageJson;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoGetNewestVoyageResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoGetNewestVoyageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public ZalroVan.NavBoxService.Result DorvinoGetNewestVoyageResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string voyageId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=2)]
        public string vouageJson;
        
        public DorvinoGetNewestVoyageResponse() {
        }
        
        public DorvinoGetNewestVoyageResponse(ZalroVan.NavBoxService.Result DorvinoGetNewestVoyageResult, string voyageId, string vouageJson) {
            this.DorvinoGetNewestVoyageResult = DorvinoGetNewestVoyageResult;
            this.voyageId = voyageId;
            this.vouageJson = vouageJson;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DorvinoSendNVIResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class DorvinoSendNVIResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public ZalroVan.NavBoxService.Result DorvinoSendNVIResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string errorMessage;
        
        public DorvinoSendNVIResponse() {
        }
        
        public DorvinoSendNVIResponse(ZalroVan.NavBoxService.Result DorvinoSendNVIResult, string errorMessage) {
            this.DorvinoSendNVIResult = DorvinoSendNVIResult;
            this.errorMessage = errorMessage;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCommunicationInfoResponse", WrapperNamespace="http://NavBoxServiceHosting", IsWrapped=true)]
    public partial class GetCommunicationInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=0)]
        public ZalroVan.NavBoxService.Result GetCommunicationInfoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://NavBoxServiceHosting", Order=1)]
        public string info;
        
        public GetCommunicationInfoResponse() {
        }
        
        public GetCommunicationInfoResponse(ZalroVan.NavBoxService.Result GetCommunicationInfoResult, string info) {
            this.GetCommunicationInfoResult = GetCommunicationInfoResult;
            this.info = info;
        }
    }
}
