namespace ZalroVan.PortalService {
    using System.Runtime.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CorrectionType", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum CorrectionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Update = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Temporary = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Preliminary = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TemporaryOrPreliminary = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Miscellanious = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EditedPaperPortfolioItemStatus", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum EditedPaperPortfolioItemStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Removed = -1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ordered = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shipped = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Passive = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EncDatabase", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum EncDatabase : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoENC = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Primar = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Telrovel = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AVCS = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaperChart = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetRouteQuotationResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum GetRouteQuotationResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succeeded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidInputData = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownRouteFormat = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownError = 10,
    }
}
