/*
 * Defines the XML shapes for messages exchanged with the portal service through
 * DataContractSerializer, with no logic of their own. Each class and enum pins its wire name and
 * the shared contract namespace through its attribute, so renaming a C# type leaves the XML
 * unchanged. No DataMember sets a Name, so renaming any property renames its element. The types
 * link up into graphs: an Order or OrderDetail carries Route and OrderItem arrays, a Route carries
 * its Waypoints, VesselDetail2 extends Vessel through VesselDetail, and InfoNodeBase nests nodes
 * through SubNodes.
 */
namespace ZalroVan.PortalService {
    // The service's data contracts that the program uses, with the members that it reads or sets.
    // A type that only IPortal's operations name has no members: nothing reads it.

    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalField", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class AdditionalField {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalNoonReportInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class AdditionalNoonReportInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalProduct", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class AdditionalProduct {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="AdpEnpInfoNode", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class AdpEnpInfoNode {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="AdpKeysInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class AdpKeysInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="AisData", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class AisData {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="AisObject", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class AisObject {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CellOnRoute", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CellOnRoute {

        /// <summary>
        /// No DataMember here sets Order, so DataContractSerializer writes and expects the elements
        /// in ordinal alphabetical order: Excluded, Expiring, Expiry, IsAdditional, IsInPortfolio,
        /// Licensed, Name, Price12, Price3, Price6, ProductType. Moving these properties around in
        /// the source changes nothing on the wire. IsRequired is left false, so an element missing
        /// from a reply leaves the property at its default rather than failing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// Here ProductType is free text. EditedPaperPortfolioItem and PaperProductWithCorrections
        /// carry a member with the same name as an int, so values cannot be compared across those
        /// types without a conversion.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductType { get; set; }

        /// <summary>
        /// Price3, Price6 and Price12 are independent doubles with nothing tying one to another. An
        /// absent element leaves 0.0, so a zero price reads the same as one the reply did not send.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Price3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Price6 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Price12 { get; set; }

        /// <summary>
        /// IsAdditional, Licensed, IsInPortfolio and Expiring are plain bools that default to false
        /// when their element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAdditional { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Licensed { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsInPortfolio { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Expiring { get; set; }

        /// <summary>
        /// Expiry is nullable and goes over the wire as nil when empty. Reading Value without
        /// checking HasValue throws InvalidOperationException. The separate Expiring flag is
        /// stored, not computed from this date, so the two are not kept in step by this type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Expiry { get; set; }

        /// <summary>
        /// Excluded comes first in the serialized order because it sorts ahead of every other
        /// member name here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Excluded { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CheckTrackAgainstUserObjectResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CheckTrackAgainstUserObjectResult {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CorrectionInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CorrectionInfo {

        /// <summary>
        /// CorrectionInfo's elements go out in ordinal order: DateApplied, IsCancelled, NmNumber,
        /// PublicationWeekNumber, PublicationYear, Type, Year. NmNumber, Year and the two
        /// publication numbers are plain ints with no range check here, so out-of-range values pass
        /// through unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NmNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Year { get; set; }

        /// <summary>
        /// PublicationWeekNumber and PublicationYear are separate ints, kept apart from Year.
        /// Sorting corrections by publication needs both values, year first.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PublicationWeekNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PublicationYear { get; set; }

        /// <summary>
        /// An enum member travels as its EnumMember name rather than its number. Assigning a value
        /// that no member of CorrectionType declares makes serialization of this object fail.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.CorrectionType Type { get; set; }

        /// <summary>
        /// IsCancelled is stored alongside the other fields rather than removing the entry, so a
        /// list of corrections can hold cancelled ones that a reader has to filter itself.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCancelled { get; set; }

        /// <summary>
        /// A null DateApplied is written as nil. Reading its Value needs a HasValue check first.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateApplied { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Cost", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Cost {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CostInfoNode", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CostInfoNode {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CostInfoNode2", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CostInfoNode2 : InfoNodeBase {

        /// <summary>
        /// CostInfoNode2 derives from InfoNodeBase, so its XML holds the base members Name,
        /// NodeType and SubNodes before Costs. Costs is null, not empty, when its element is
        /// absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.CostMonth3[] Costs { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CostMonth3", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CostMonth3 {

        /// <summary>
        /// Month is a full DateTime, and DataContractSerializer writes its Kind with it. A Utc
        /// value carries a Z suffix, and an Unspecified one carries no offset, so two equal-looking
        /// months can differ on the wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Month { get; set; }

        /// <summary>
        /// The dictionary is written as a list of key and value entries keyed by string. Reading a
        /// key the reply did not send through the indexer throws KeyNotFoundException, while
        /// TryGetValue returns false instead.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, double> CurrencyAmounts { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="InfoNodeBase", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class InfoNodeBase {

        /// <summary>
        /// InfoNodeBase is the node type for a tree. Each node has a name, a NodeType from
        /// OverviewInfoNodeType and child nodes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// OverviewInfoNodeType declares 1, 2 and 3 only. A node whose element is absent gets 0,
        /// which matches none of them, so a switch over NodeType needs a default branch.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.OverviewInfoNodeType NodeType { get; set; }

        /// <summary>
        /// SubNodes is typed as the base class, so it can hold CostInfoNode2 instances or further
        /// InfoNodeBase nodes to any depth. DataContractSerializer writes a derived element here
        /// only if that type is among its known types. SubNodes can be null at any level, so a
        /// recursive walk must test for null before iterating.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.InfoNodeBase[] SubNodes { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CostInfoNode3", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CostInfoNode3 {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CostYear", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CostYear {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CountryInformation", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CountryInformation {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Customer", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Customer {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerAdditionalInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CustomerAdditionalInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ECDIS", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class ECDIS {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="EditedPaperPortfolioItem", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class EditedPaperPortfolioItem {

        /// <summary>
        /// EditedPaperPortfolioItem's ProductType and PaperProductTypeId are plain ints, not an
        /// enum, so the serializer does no name mapping or validation on them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PaperProductTypeId { get; set; }

        /// <summary>
        /// EditionDate is a non-nullable DateTime. If its element is absent it becomes
        /// DateTime.MinValue rather than null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EditionDate { get; set; }

        /// <summary>
        /// InitialCorrectionWeek and InitialCorrectionYear are nullable one by one, and nothing
        /// here forces both to be set together. A reader should check each before combining them
        /// into a week of a year.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InitialCorrectionWeek { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InitialCorrectionYear { get; set; }

        /// <summary>
        /// ShippedOn and OnBoardTime cannot be null. An unset or absent value reads as
        /// DateTime.MinValue, so comparing against that value is the only way to tell "not set"
        /// here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ShippedOn { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OnBoardTime { get; set; }

        /// <summary>
        /// Status is a raw int with no enum attached. It is unrelated in type to OrderStatus even
        /// though the names match.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status { get; set; }

        /// <summary>
        /// IsCancelled is a separate flag from Status, so a cancelled item keeps whatever Status
        /// value it had.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCancelled { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FileInformation", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class FileInformation {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FleetNoonReportNode", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class FleetNoonReportNode {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GetCellsForRouteResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class GetCellsForRouteResult {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GetCellsForRouteResult2", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class GetCellsForRouteResult2 {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductsForRoutesResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class GetProductsForRoutesResult {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GetQuotationResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class GetQuotationResult {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GetRoutesQuotationResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class GetRoutesQuotationResult {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GetRoutesQuotationResult2", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class GetRoutesQuotationResult2 {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ImportedRoute", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class ImportedRoute {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class InvoiceInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseOrderingInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class LicenseOrderingInfo {

        /// <summary>
        /// LicenseOrderingInfo pairs one cell name with a period. CellName is the only key, and
        /// nothing here prevents two entries for the same cell.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CellName { get; set; }

        /// <summary>
        /// OrderingPeriodInMonth is an int with no range check, so zero or negative values
        /// serialize as they are. ProductInOrderPropertyNames declares a member with the same
        /// spelling.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderingPeriodInMonth { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseOrderingInfo2", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class LicenseOrderingInfo2 {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LoginResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class LoginResult {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NavBoxDetails", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class NavBoxDetails {

        /// <summary>
        /// NavBoxDetails holds both fields as strings. VesselDetail2.NavBoxes carries an array of
        /// them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNumber { get; set; }

        /// <summary>
        /// SoftwareVersion is text, so ordinal comparison misorders numbers: "10" sorts before "9".
        /// Comparing versions needs parsing first.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoftwareVersion { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NavSyncNavBoxInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class NavSyncNavBoxInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NavTvConfiguration", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class NavTvConfiguration {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NoonReportInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class NoonReportInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Note", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Note {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationNamesInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class NotificationNamesInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationServiceInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class NotificationServiceInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OperationalReportNode", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class OperationalReportNode {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Order", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Order {

        /// <summary>
        /// Order spells its keys ID, VesselID and UserID, while OrderInfo uses VesselId and UserId.
        /// Element names are case-sensitive, so the two types cannot read each other's XML even
        /// where their fields match.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VesselID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VesselName { get; set; }

        /// <summary>
        /// UserID, UserName and UserEMail describe the ordering user, while the Approver members
        /// describe a second user. The two sets are independent fields with no link enforced here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserEMail { get; set; }

        /// <summary>
        /// ApproverUserId is null while no approver is recorded. The matching name and email
        /// strings can then be null as well, so check each before display.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ApproverUserId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApproverUserName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApproverUserEMail { get; set; }

        /// <summary>
        /// Date is required in type but not on the wire. A missing element yields
        /// DateTime.MinValue, whereas ProcessedDate below uses null for "not yet".
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date { get; set; }

        /// <summary>
        /// ProcessedDate goes over the wire as nil until it is set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ProcessedDate { get; set; }

        /// <summary>
        /// Rejected has three states. A test such as Rejected == true treats null as not rejected
        /// without throwing, whereas Rejected.Value throws InvalidOperationException on null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Rejected { get; set; }

        /// <summary>
        /// Status is a nullable int, not OrderStatus, so comparing it needs a cast. For example,
        /// Status == (int)OrderStatus.Rejected is true only for 16, and it is false when Status is
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Status { get; set; }

        /// <summary>
        /// Order carries both a single nullable RouteID and a Routes array. Nothing here ties the
        /// ID to any element of the array.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RouteID { get; set; }

        /// <summary>
        /// Routes and Items are null, not empty, when their elements are absent from the XML.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.Route[] Routes { get; set; }

        /// <summary>
        /// Items holds the order's lines as OrderItem objects. OrderDetail declares the same two
        /// arrays on top of OrderInfo.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.OrderItem[] Items { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OrderItem", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class OrderItem {

        /// <summary>
        /// OrderItem's elements are written in the order Amount, LicenseDuration, Name,
        /// ProductType, Title, Type. Type and ProductType are both free strings with no validation
        /// here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductType { get; set; }

        /// <summary>
        /// LicenseDuration is an int with no unit or range fixed by this type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicenseDuration { get; set; }

        /// <summary>
        /// Amount is a decimal, while prices and cost amounts elsewhere in this namespace are
        /// doubles. Mixing them needs an explicit cast such as (decimal)price, which throws
        /// OverflowException for values outside decimal's range.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OrderInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class OrderInfo {

        /// <summary>
        /// OrderInfo's elements go out as ApproverUserEMail, ApproverUserId, ApproverUserName,
        /// Date, ID, ProcessedDate, Status, UserEMail, UserId, UserName, VesselId. Unlike Order,
        /// OrderInfo has no VesselName, Rejected or RouteID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VesselId { get; set; }

        /// <summary>
        /// UserId and VesselId end in lowercase d here, so the element names are UserId and
        /// VesselId, not Order's UserID and VesselID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserEMail { get; set; }

        /// <summary>
        /// ApproverUserId is null until an approver is recorded, just as in Order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ApproverUserId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApproverUserName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApproverUserEMail { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date { get; set; }

        /// <summary>
        /// ProcessedDate is nullable here while Date is not.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ProcessedDate { get; set; }

        /// <summary>
        /// Status here is a non-nullable int. An absent element gives 0, which is neither
        /// OrderStatus.Approved (1) nor Rejected (16).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OrderDetail", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class OrderDetail : OrderInfo {

        /// <summary>
        /// OrderDetail inherits all of OrderInfo's members. The serializer writes them first and
        /// then Items and Routes, in that alphabetical order, inside the derived type's part of the
        /// element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.Route[] Routes { get; set; }

        /// <summary>
        /// Items, like Routes, is null when absent. Iterating it needs a null check.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.OrderItem[] Items { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OrderInformationFull", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class OrderInformationFull {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OrderInformationShort", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class OrderInformationShort {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PaperPortfolioItem", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PaperPortfolioItem {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PaperProductCorrectionFile", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PaperProductCorrectionFile {

        /// <summary>
        /// Data is a byte array that travels as base64 text and is held in memory in full. Large
        /// files cost about a third more on the wire than their raw size.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data { get; set; }

        /// <summary>
        /// CorrectionPageType defaults to Correction, whose value is 0, when the element is absent
        /// or never set. A missing value is therefore indistinguishable from an explicit
        /// Correction.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.CorrectionPageType CorrectionPageType { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PaperProductItem", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PaperProductItem {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PaperProductWithCorrections", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PaperProductWithCorrections {

        /// <summary>
        /// PaperProductWithCorrections is written in the order CorrectionInfo, EditionDate, Name,
        /// ProductType.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// ProductType is a raw int here, as in EditedPaperPortfolioItem.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductType { get; set; }

        /// <summary>
        /// EditionDate cannot be null. Absence shows as DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EditionDate { get; set; }

        /// <summary>
        /// The property shares its name with its element type. The fully qualified type name keeps
        /// the declaration unambiguous, and inside this class a bare CorrectionInfo refers to the
        /// property. The array is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.CorrectionInfo[] CorrectionInfo { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PassagePlanInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PassagePlanInfo {

        /// <summary>
        /// PassagePlanInfo spells its key Id, while Route and Order use ID. The element names
        /// differ accordingly.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// CreationDate, DepartureTime and ArrivalTime are non-nullable. Each reads
        /// DateTime.MinValue when its element is absent, and nothing here checks that departure
        /// precedes arrival.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DepartureTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ArrivalTime { get; set; }

        /// <summary>
        /// Route embeds a full Route, including its Waypoints array, so each passage plan carries a
        /// copy of its route in its XML.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.Route Route { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PassagePlanDetails", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PassagePlanDetails : PassagePlanInfo {

        /// <summary>
        /// PassagePlanDetails adds DeparturePort and ArrivalPort as plain strings. The serializer
        /// writes them after the PassagePlanInfo members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeparturePort { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArrivalPort { get; set; }

        /// <summary>
        /// PassagePlanPdf is a byte array sent as base64 and held whole in memory. It can be null
        /// when the reply omits it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] PassagePlanPdf { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortalUser", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortalUser {

        /// <summary>
        /// PortalUser identifies a user by ID and their customer by CustomerID, with the matching
        /// display strings FullName and CustomerName alongside.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CustomerID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullName { get; set; }

        /// <summary>
        /// EMail is a plain string with no format check in this type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EMail { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerName { get; set; }

        /// <summary>
        /// IsAdmin, IsSales, CanEditUsers and LowBandwidth are independent bools. This type
        /// enforces no relationship between them, and each defaults to false when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAdmin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSales { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditUsers { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LowBandwidth { get; set; }

        /// <summary>
        /// WeatherType declares only Standard, with value 1. A PortalUser whose WeatherSubscription
        /// was never set holds 0, which matches no declared name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.WeatherType WeatherSubscription { get; set; }

        /// <summary>
        /// PiracySubscription goes over the wire as a PiracyType member name, like the other
        /// enum-typed members here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.PiracyType PiracySubscription { get; set; }

        /// <summary>
        /// Subscriptions is a string array that is null when absent. Membership tests need a null
        /// check first.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Subscriptions { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortalUserDetail", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortalUserDetail {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortfolioCell", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortfolioCell {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortfolioGroupInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortfolioGroupInfo {

        /// <summary>
        /// PortfolioGroupInfo is the top of a three-level hierarchy: a group code holds
        /// PortfolioTypeInfo entries, and each of those holds PortfolioProductInfo entries. Finding
        /// one product means walking Types and then Products, and either array can be null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.PortfolioTypeInfo[] Types { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortfolioTypeInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortfolioTypeInfo {

        /// <summary>
        /// TypeCode identifies the level between a group and its products.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.PortfolioProductInfo[] Products { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortfolioProductInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortfolioProductInfo {

        /// <summary>
        /// ProductCode identifies a product within its type. ProductKey combines the same three
        /// codes, group, type and product, into one value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }

        /// <summary>
        /// EditionDate, StartDate and ExpiryDate are nullable independently, so any subset may be
        /// missing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EditionDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExpiryDate { get; set; }

        /// <summary>
        /// IsPays is a nullable bool, so null, false and true are three distinct answers.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsPays { get; set; }

        /// <summary>
        /// Status maps string keys to int values and arrives as a list of key and value entries.
        /// Reading a key that is not present through the indexer throws KeyNotFoundException.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, int> Status { get; set; }

        /// <summary>
        /// IsExpired is a stored flag that defaults to false, not a value computed from ExpiryDate,
        /// while IsRenewable can also be null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsExpired { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsRenewable { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortfolioItem", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortfolioItem {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProductCategoriesAvailableForOrdering", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class ProductCategoriesAvailableForOrdering {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProductKey", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class ProductKey {

        /// <summary>
        /// ProductKey names a product by group, type and product code. RouteLicensingData2 lists
        /// these for products added to or excluded from a route.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductTypeCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductGroupCode { get; set; }

        /// <summary>
        /// Edition is nullable, so a key can name a product without fixing an edition.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Edition { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProductSubscriptionServiceFullInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class ProductSubscriptionServiceFullInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProductSubscriptionServiceShortInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class ProductSubscriptionServiceShortInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="QuotationParameters", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class QuotationParameters {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="QuotationParametersForRoutes", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class QuotationParametersForRoutes {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="QuotationToolInformation", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class QuotationToolInformation {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ReportFile", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class ReportFile {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ReportFileFullInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class ReportFileFullInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ReportFileShortInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class ReportFileShortInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Route", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Route {

        /// <summary>
        /// Route's elements go out as CreatedBy, CreatedOn, Description, ID, Length, Name,
        /// UpdatedOn, Waypoints.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreatedBy { get; set; }

        /// <summary>
        /// CreatedOn and UpdatedOn are non-nullable. Absence shows as DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedOn { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdatedOn { get; set; }

        /// <summary>
        /// Length is a stored double. Nothing here recomputes it from the waypoints, so the two can
        /// disagree.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Length { get; set; }

        /// <summary>
        /// Waypoints is an array of the nested Waypoint type. It is null when absent, and nothing
        /// here requires a minimum count.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.Route.Waypoint[] Waypoints { get; set; }

        [System.Runtime.Serialization.DataContractAttribute(Name="Route.Waypoint", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
        public partial class Waypoint {

            /// <summary>
            /// Waypoint's contract name is pinned as Route.Waypoint, so moving this class out of
            /// Route keeps its XML name. Its elements go out as DriftDirection, DriftSpeed,
            /// GreatCircle, Latitude, Longitude, MagneticVariation, Name, PortDeviation,
            /// SpeedThroughWater, StarboardDeviation, TurnRate.
            /// </summary>
            [System.Runtime.Serialization.DataMemberAttribute()]
            public string Name { get; set; }

            /// <summary>
            /// Latitude and Longitude are plain doubles with no range check in this type.
            /// </summary>
            [System.Runtime.Serialization.DataMemberAttribute()]
            public double Latitude { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public double Longitude { get; set; }

            /// <summary>
            /// GreatCircle is a per-waypoint bool that defaults to false when absent.
            /// </summary>
            [System.Runtime.Serialization.DataMemberAttribute()]
            public bool GreatCircle { get; set; }

            /// <summary>
            /// DriftDirection and DriftSpeed, like the other numeric waypoint members, default to
            /// 0.0 when absent. That makes an explicit zero indistinguishable from an omitted
            /// value.
            /// </summary>
            [System.Runtime.Serialization.DataMemberAttribute()]
            public double DriftDirection { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public double DriftSpeed { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public double MagneticVariation { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public double SpeedThroughWater { get; set; }

            /// <summary>
            /// StarboardDeviation and PortDeviation are separate doubles. This type does not check
            /// them against each other.
            /// </summary>
            [System.Runtime.Serialization.DataMemberAttribute()]
            public double StarboardDeviation { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public double PortDeviation { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute()]
            public double TurnRate { get; set; }

        }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="RouteExportFormatInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class RouteExportFormatInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="RouteFileInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class RouteFileInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="RouteImportResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class RouteImportResult {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="RouteLicensingData", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class RouteLicensingData {

        /// <summary>
        /// RouteLicensingData names cells by plain strings. RouteLicensingData2 replaces those
        /// strings with ProductKey arrays, adds GroupInfo and drops Enc.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RouteId { get; set; }

        /// <summary>
        /// CorridorWidth is a double with no range check. An absent element gives 0.0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CorridorWidth { get; set; }

        /// <summary>
        /// AdditionalCells and ExcludedCells are independent arrays. Nothing here stops a cell from
        /// appearing in both or from repeating.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] AdditionalCells { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ExcludedCells { get; set; }

        /// <summary>
        /// Enc is a bool that defaults to false when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enc { get; set; }

        /// <summary>
        /// LicensingState goes over the wire as a RouteLicensingState member name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.RouteLicensingState LicensingState { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="RouteLicensingData2", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class RouteLicensingData2 {

        /// <summary>
        /// RouteLicensingData2 serializes in the order AdditionalProducts, CorridorWidth,
        /// ExcludedProducts, GroupInfo, LicensingState, RouteId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RouteId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CorridorWidth { get; set; }

        /// <summary>
        /// AdditionalProducts and ExcludedProducts hold ProductKey objects rather than cell
        /// strings. Either array can be null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.ProductKey[] AdditionalProducts { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.ProductKey[] ExcludedProducts { get; set; }

        /// <summary>
        /// GroupInfo shares its name with its element type. The fully qualified type keeps the
        /// declaration unambiguous.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.GroupInfo[] GroupInfo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.RouteLicensingState LicensingState { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="RoutesSupplementaryInformation", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class RoutesSupplementaryInformation {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Shipment", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Shipment {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SimpfiliedWeatherElementInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class SimpfiliedWeatherElementInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SimplifiedWeatherElement1", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class SimplifiedWeatherElement1 {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SimplifiedWeatherRequest", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class SimplifiedWeatherRequest {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SpeedRangeInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class SpeedRangeInfo {

        /// <summary>
        /// RangeColor is an unsigned 32-bit number written as a plain integer. This type gives it
        /// no further structure.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint RangeColor { get; set; }

        /// <summary>
        /// RangeStart is a double. Vessel.SpeedRangeInfos carries a list of these entries.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RangeStart { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StandardSubscriptionAreaGroup", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class StandardSubscriptionAreaGroup {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionAndProductInfoNode", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class SubscriptionAndProductInfoNode {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TooLongTrackLegInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class TooLongTrackLegInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TrackLegInfoWithDummyPoints", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class TrackLegInfoWithDummyPoints {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TrackPoint", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class TrackPoint {

        /// <summary>
        /// TrackPoint's elements go out as Course, IsDummy, Latitude, Longitude, Speed, Timestamp.
        /// Vessel uses one TrackPoint for Position, and VesselDetail2 uses an array for Track.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Latitude { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude { get; set; }

        /// <summary>
        /// Course and Speed are doubles that default to 0.0 when absent, so a zero speed cannot be
        /// told apart from a missing one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Course { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Speed { get; set; }

        /// <summary>
        /// Timestamp is a non-nullable DateTime, and its Kind travels with it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }

        /// <summary>
        /// IsDummy marks a point as a dummy. It is a stored flag that the serializer does not act
        /// on, so any filtering of dummy points is up to the reader.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDummy { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateStatusInfoNode", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class UpdateStatusInfoNode {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UserObject", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class UserObject {

        /// <summary>
        /// UserObject carries UpdateTime and a nested UserObjectGeographyInfo. GeographyInfo is
        /// null when its element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.UserObjectGeographyInfo GeographyInfo { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UserObjectGeographyInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class UserObjectGeographyInfo {

        /// <summary>
        /// Format is a raw int that says how Data is encoded. This type defines no values for it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Format { get; set; }

        /// <summary>
        /// Data travels as base64 and is held whole in memory. Its layout depends on Format.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UserObjectCategory", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class UserObjectCategory {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UserObjectPermissionsInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class UserObjectPermissionsInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Vessel", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Vessel {

        /// <summary>
        /// Vessel's elements go out as CanViewFinanceInfo, CustomerID, ID, IMONo, IsFavorite,
        /// IsSpeedRangesActive, Name, Position, SpeedRangeInfos, Status, TimeRangeStart.
        /// VesselDetail2's own members follow after them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CustomerID { get; set; }

        /// <summary>
        /// IMONo is an int, so any leading zeros in a source identifier are lost.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IMONo { get; set; }

        /// <summary>
        /// Position is a single TrackPoint and can be null when absent. VesselDetail2.Track holds a
        /// list of points instead.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.TrackPoint Position { get; set; }

        /// <summary>
        /// TimeRangeStart is non-nullable and reads DateTime.MinValue when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TimeRangeStart { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanViewFinanceInfo { get; set; }

        /// <summary>
        /// Status is a VesselStatus, written by member name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.VesselStatus Status { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFavorite { get; set; }

        /// <summary>
        /// IsSpeedRangesActive is a stored bool. Nothing here ties it to whether SpeedRangeInfos is
        /// null or empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSpeedRangesActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.SpeedRangeInfo[] SpeedRangeInfos { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VesselAdditionalInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class VesselAdditionalInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VesselDetail", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class VesselDetail : Vessel {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VesselDetail2", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class VesselDetail2 : VesselDetail {

        /// <summary>
        /// VesselDetail2 inherits from Vessel through VesselDetail, which adds nothing. Its XML
        /// therefore holds Vessel's members, then these in alphabetical order, starting with
        /// CanApproveSSA.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EMail { get; set; }

        /// <summary>
        /// The Can* members are independent bools that default to false when absent. This type
        /// enforces no link between, for example, CanHavePAYS and CanEditPAYS.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditOpArea { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditPAYS { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditSSA { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanApproveSSA { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHavePAYS { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHavePaperCharts { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHaveAisData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHaveExtendedReports { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanOrderProducts { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanOrderAdp { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanOrderEnp { get; set; }

        /// <summary>
        /// ENCDatabase is written by EncDatabase member name. The property and enum names differ in
        /// case, so the element name is ENCDatabase.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.EncDatabase ENCDatabase { get; set; }

        /// <summary>
        /// PreferPAYS, LicensingByRoute and FixedFee are independent stored flags that default to
        /// false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreferPAYS { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LicensingByRoute { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FixedFee { get; set; }

        /// <summary>
        /// HasShipments and HasNtmOnNavstick are stored flags that default to false. They are not
        /// computed from other members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasShipments { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasNtmOnNavstick { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAllowManualNavBoxUpdate { get; set; }

        /// <summary>
        /// IsUsingOperationalArea and IsOperationalAreaDraft sit beside the OperationalArea string.
        /// This type does not require the string to be set when either flag is true.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUsingOperationalArea { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOperationalAreaDraft { get; set; }

        /// <summary>
        /// IsPaperPortfolioDraft is a separate draft flag that defaults to false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPaperPortfolioDraft { get; set; }

        /// <summary>
        /// OperationalArea is a plain string whose content this type leaves uninterpreted. It can
        /// be null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OperationalArea { get; set; }

        /// <summary>
        /// PendingApproval is a stored flag. Nothing here links it to the draft flags.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PendingApproval { get; set; }

        /// <summary>
        /// LatestETA is nullable, while LatestDestination is a string that can be null
        /// independently.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LatestETA { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LatestDestination { get; set; }

        /// <summary>
        /// Subscriptions is null when absent, as it is on PortalUser.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Subscriptions { get; set; }

        /// <summary>
        /// NavBoxes is an array of NavBoxDetails and can be null or empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.NavBoxDetails[] NavBoxes { get; set; }

        /// <summary>
        /// Track is an array of TrackPoint that can be null. Its order is whatever the reply sent,
        /// since nothing here sorts by Timestamp.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.TrackPoint[] Track { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VesselHistoricSpeedDistribution", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class VesselHistoricSpeedDistribution {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VesselNoonReportData", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class VesselNoonReportData {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VesselPictureInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class VesselPictureInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WeatherSubscriptionInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class WeatherSubscriptionInfo {

    }

    /// <summary>
    /// FleetFilter members travel as their names. None, with value 0, is also default(FleetFilter),
    /// so an unset filter field serializes as None.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="FleetFilter", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum FleetFilter : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Status = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customer = 3,

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SetActivePassagePlanResult", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum SetActivePassagePlanResult : int {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TrackAgainstUserObjectCheckMethods", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum TrackAgainstUserObjectCheckMethods : int {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProductType", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum ProductType : int {

    }

    /// <summary>
    /// OrderStatus declares only 1 and 16. The Status members of Order and OrderInfo hold raw ints,
    /// so a received 2 is stored unchanged, and Enum.IsDefined(typeof(OrderStatus), 2) returns
    /// false.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderStatus", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum OrderStatus : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Approved = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 16,

    }

    /// <summary>
    /// OrderingPeriodInMonth has the value 0, which is also the enum's default. An uninitialised
    /// field of this type therefore already equals it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductInOrderPropertyNames", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum ProductInOrderPropertyNames : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OrderingPeriodInMonth = 0,

    }

    /// <summary>
    /// State, with value 0, is the only member and equals default(RouteLicensingPropertyNames).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="RouteLicensingPropertyNames", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum RouteLicensingPropertyNames : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        State = 0,

    }

    /// <summary>
    /// CorrectionPageType's values run from 0 to 2. Correction, at 0, is the default, so
    /// PaperProductCorrectionFile reports Correction whenever the member is left unset.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="CorrectionPageType", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum CorrectionPageType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Correction = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tracing = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Block = 2,

    }

    /// <summary>
    /// Standard, with value 1, is the only declared member, so the default 0 has no name here.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="WeatherType", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum WeatherType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 1,

    }

    /// <summary>
    /// NodeType on InfoNodeBase draws on these three values. The default 0 is not among them, so a
    /// node with no NodeType element matches none.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="OverviewInfoNodeType", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum OverviewInfoNodeType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customer = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Vessel = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InfoLeaf = 3,

    }

}
