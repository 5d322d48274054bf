/*
 * Declares the classes and enums that the DataContractSerializer maps to and from the NavBox
 * service's XML. Each DataContract's Name and Namespace pair must match the element the service
 * writes, or its members are left at their defaults. DataMember marks what crosses the wire.
 * Vessel lists VesselDetail as a known type, so a VesselDetail that arrives where a Vessel is
 * declared is read as the derived type. The types are partial, so other declarations of the same
 * class can add members.
 */
namespace ZalroVan.NavBoxService {
    // The NavBox service's data contracts that its operations name, with the members that the
    // program reads. A type with no members is only passed through INavBox: nothing reads it.

    [System.Runtime.Serialization.DataContractAttribute(Name="CostYear", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class CostYear {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="EditedPaperPortfolioItem", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class EditedPaperPortfolioItem {

        /// <summary>
        /// A plain int, not PaperProductType, so the value is read as a number instead of being
        /// matched against enum member names.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductType { get; set; }

        /// <summary>
        /// Also a raw int; nothing here gives its values a meaning.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status { get; set; }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class InvoiceInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseOrderingInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class LicenseOrderingInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Media", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Media {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NVI", Namespace="http://schemas.datacontract.org/2004/07/DorvinoDataContract")]
    public partial class NVI {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NavBoxDetails", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class NavBoxDetails {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NavSync", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class NavSync {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NavSystem", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class NavSystem {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Order", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Order {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PaperProductCorrectionFile", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PaperProductCorrectionFile {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PaperProductCorrectionInfos", Namespace="http://schemas.datacontract.org/2004/07/NavTracker.OfflineTransport")]
    public partial class PaperProductCorrectionInfos {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PassagePlanDetails", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PassagePlanDetails {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortInfo", Namespace="http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    public partial class PortInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortfolioCell", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortfolioCell {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortfolioPaperChart", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortfolioPaperChart {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PortfolioPaperPublications", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class PortfolioPaperPublications {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Publication", Namespace="http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    public partial class Publication {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ReceivedRouteInfo", Namespace="http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    public partial class ReceivedRouteInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Route", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Route {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="RouteLicensingData", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class RouteLicensingData {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Shipment", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class Shipment {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TelrovelFileInfo", Namespace="http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    public partial class TelrovelFileInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TrackPoint", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public partial class TrackPoint {

        /// <summary>
        /// The serializer runs no constructor, so a message that lacks this element leaves it at
        /// default(DateTime), DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }

    }

    /// <summary>
    /// Base of VesselDetail: it carries the property change notification that VesselDetail's
    /// setters raise.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Vessel", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VesselDetail))]
    public partial class Vessel : object, System.ComponentModel.INotifyPropertyChanged {

        /// <summary>
        /// The serializer writes base class members before derived ones, so this element comes
        /// ahead of VesselDetail's own members in the message.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// This event is not a DataMember, so handlers are never serialized and must be attached to
        /// each deserialized instance.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so that derived setters, such as VesselDetail's, can raise the notification
        /// with their own property name. With no subscriber, nothing happens.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is read into a local once, so a handler removed between the null check
            // and the call cannot turn the call into a null dereference.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Sender is this vessel. The name is passed on unchecked, so a misspelt name
                // reaches listeners as given.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VesselIDInfo", Namespace="http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    public partial class VesselIDInfo {

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VesselStaticData", Namespace="http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    public partial class VesselStaticData {

    }

    /// <summary>
    /// Every response message carries one of these as its first body member. Enum values cross the
    /// wire by member name, not by number.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Result", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum Result : int {

        /// <summary>
        /// With no Value set on EnumMember, the wire name is "Succeeded". Its number 0 is also
        /// default(Result), so a Result field that was never assigned reads as Succeeded.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succeeded = 0,

    }

    /// <summary>
    /// Declares no members, so 0 is the only value it has by default.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="LoggingType", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum LoggingType : int {

    }

    /// <summary>
    /// productType in the paper correction requests has this type. With no members, a new request
    /// holds 0 unless the caller casts some other number.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="PaperProductType", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    public enum PaperProductType : int {

    }

}
