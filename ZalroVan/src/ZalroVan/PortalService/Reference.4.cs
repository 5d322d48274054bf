namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ItemChangingType", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum ItemChangingType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Added = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Excluded = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Changed = 32,
    }
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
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
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PiracyType", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum PiracyType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OverlayOnly = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportOnly = 3,
    }
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductOnRoutePropertyNames", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum ProductOnRoutePropertyNames : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Excluded = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsAdditional = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Licensed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsInPortfolio = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expiring = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expiry = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Price = 6,
    }
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RouteFormat", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum RouteFormat : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CmapIni = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CmaCgm = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Furuno = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FurunoSimple = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Jrc = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JrcCsv = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JrcTcs = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JrcTcsCsv = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KelvinHughes1816 = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KelvinHughes2144 = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Kongsberg = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarisRtu = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarisTxt = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Telrovel = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Raytheon = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SamXml = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SamDat = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SamTxt = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sperry = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Telko = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tokimec7X00 = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tokimec8X00 = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Transas = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Navico = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarisTxtSimple = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ENavigator = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PcMaritime = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CirmRtz = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CirmRtzp = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RteWpl = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KongsbergTxt = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JrcRtm = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KongsbergRut = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SevenCsTxt = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PcMaritimeTxt = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PcMaritimeXml = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Odfjell = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FurunoV1 = 38,
    }
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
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
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetOpAreaResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum SetOpAreaResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSet = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Set = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetNavStickOnly = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetAutoNavBox = 130,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetAutoNavBoxNoChanges = 131,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetAutoNavBoxNotSent = 132,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetManualNavBox = 133,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetNavBoxUpdateBlocked = 134,
    }
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateNavboxCommandResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum UpdateNavboxCommandResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Suceeded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoChangesFound = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoNavBoxesFound = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdatingBlocked = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoUpdatingBlocked = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownError = 10,
    }
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserObjectOperationResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum UserObjectOperationResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succeeded = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDenied = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotFound = 130,
    }
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserObjectPermissions", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    [System.FlagsAttribute()]
    public enum UserObjectPermissions : uint {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Add = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Edit = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delete = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddSubItems = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetPermissions = 16,
    }
}
namespace ZalroVan.PortalService {
    
    
    /// <remarks/>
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
namespace ZalroVan.PortalToolService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PortalToolService.IPortalTool")]
    public interface IPortalTool {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortalTool/ForgotPassword", ReplyAction="http://tempuri.org/IPortalTool/ForgotPasswordResponse")]
        bool ForgotPassword(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortalTool/ForgotPassword", ReplyAction="http://tempuri.org/IPortalTool/ForgotPasswordResponse")]
        System.Threading.Tasks.Task<bool> ForgotPasswordAsync(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortalTool/GetCurrUtcTime", ReplyAction="http://tempuri.org/IPortalTool/GetCurrUtcTimeResponse")]
        System.DateTime GetCurrUtcTime();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPortalTool/GetCurrUtcTime", ReplyAction="http://tempuri.org/IPortalTool/GetCurrUtcTimeResponse")]
        System.Threading.Tasks.Task<System.DateTime> GetCurrUtcTimeAsync();
    }
}
