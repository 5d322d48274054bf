/*
 * Declares the data contracts that the offline transport serializes through
 * System.Runtime.Serialization: vessel settings, track, operational area, ENC and paper
 * portfolios, paper-product corrections, logging limits and version info. Every class is a plain
 * property bag with no logic, so validation falls to whatever fills or reads them. No DataMember
 * sets Name or Order, so each property name is its serialized element name, and renaming a
 * property breaks compatibility with data already written.
 */
namespace ZalroVan.OfflineTransport
{
    using System;
    using System.Runtime.Serialization;

    using ZalroVan.PortalService;

    /// <summary>
    /// Holds independent capability flags plus a subscription list; nothing here rejects
    /// contradictory combinations, such as IsPreferPays without IsCanHavePays.
    /// </summary>
    [DataContract]
    public class VesselInfo
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public bool IsCanHavePays { get; set; }
        [DataMember]
        public bool IsCanHavePaperProducts { get; set; }
        [DataMember]
        public bool IsPreferPays { get; set; }
        [DataMember]
        public EncDatabase EncDatabase { get; set; }
        [DataMember]
        public bool IsLicensingByRoute { get; set; }
        [DataMember]
        public bool IsCanEditOpArea { get; set; }
        [DataMember]
        public bool IsCanMakeOrders { get; set; }
        [DataMember]
        public bool IsCanApproveOrders { get; set; }
        [DataMember]
        public bool IsHasNtmOnNavStick { get; set; }
        [DataMember]
        public bool IsNotUsingOperationalArea { get; set; }
        [DataMember]
        public string[] Subscriptions { get; set; }
    }
    [DataContract]
    public class VesselTrackInfo
    {
        [DataMember]
        public TrackPoint[] Track { get; set; }
    }
    [DataContract]
    public class VesselOperationalArea
    {
        [DataMember]
        public string QuadString { get; set; }
    }
    [DataContract]
    public class VesselEncPortfolio
    {
        [DataMember]
        public PortfolioCell[] Portfolio { get; set; }
    }
    [DataContract]
    public class VesselPaperPortfolio
    {
        [DataMember]
        public EditedPaperPortfolioItem[] Portfolio { get; set; }
    }
    /// <summary>
    /// Carries complete CorrectionInfo objects for one paper product edition, identified by the
    /// same ProductId, ProductType and EditionDate triple that PaperProductCorrectionFilesMeta
    /// uses.
    /// </summary>
    [DataContract]
    public class PaperProductCorrectionInfos
    {
        [DataMember]
        public string ProductId { get; set; }
        [DataMember]
        public DateTime EditionDate { get; set; }
        [DataMember]
        public int ProductType { get; set; }
        [DataMember]
        public CorrectionInfo[] Corrections { get; set; }
    }
    [DataContract]
    public class CorrectionFileInfo
    {
        [DataMember]
        public string Path { get; set; }
        [DataMember]
        public int CorrectionType { get; set; }
    }
    /// <summary>
    /// A short form of a correction that keeps only its notice number, year and attached files.
    /// </summary>
    [DataContract]
    public class CorrectionInfoShort
    {
        [DataMember]
        public int NmNumber { get; set; }
        [DataMember]
        public int NmYear { get; set; }
        [DataMember]
        public CorrectionFileInfo[] FileInfos { get; set; }
    }
    /// <summary>
    /// Lists correction files per notice rather than full correction details, so it pairs with
    /// PaperProductCorrectionInfos by that shared key.
    /// </summary>
    [DataContract]
    public class PaperProductCorrectionFilesMeta
    {
        [DataMember]
        public string ProductId { get; set; }
        [DataMember]
        public int ProductType { get; set; }
        [DataMember]
        public DateTime EditionDate { get; set; }
        [DataMember]
        public CorrectionInfoShort[] Infos { get; set; }
    }

    /// <summary>
    /// The size limits are unsigned, so negative values cannot be sent, but nothing here requires
    /// FileSizeMax to stay within TotalSizeMax.
    /// </summary>
    [DataContract]
    public class LogConfiguration
    {
        [DataMember]
        public bool IsLogErrors { get; set; }
        [DataMember]
        public bool IsLogWarnings { get; set; }
        [DataMember]
        public bool IsLogInfo { get; set; }
        [DataMember]
        public uint TotalSizeMax { get; set; }
        [DataMember]
        public uint FileSizeMax { get; set; }
    }

    /// <summary>
    /// Both values are free-form strings with no parsing or format check.
    /// </summary>
    [DataContract]
    public class NavTrackerInfo
    {
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public string OperatingSystemVersionInfo { get; set; }
    }
}
