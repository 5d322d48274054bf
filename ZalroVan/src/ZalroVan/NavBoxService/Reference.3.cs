namespace ZalroVan.NavBoxService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicensesOrderingStatus", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum LicensesOrderingStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succeeded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidRequest = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotPermitted = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SentForConfirmation = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NavTrackerMode", Namespace="http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    public enum NavTrackerMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Online = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NavStick = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NavBox = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RouteLicensingState", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum RouteLicensingState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllCellsLicensed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HasUnlicensedCells = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HasExpiringCells = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VesselStatus", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum VesselStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inactive = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Demo = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Internal = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TrackingOnly = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Simulation = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Development = 7,
    }
}
