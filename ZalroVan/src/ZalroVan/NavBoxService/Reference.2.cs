/*
 * Three serializable records are defined here: a position with lat, lon and a few optional
 * readings, a larger per-point record with many optional values, and a descriptive record made up
 * mostly of nullable numbers and strings. The DataContractSerializer reads and writes each record
 * through its DataMember properties, which it matches by contract name and namespace. Each
 * property stores its value in a private backing field, and its setter raises PropertyChanged only
 * when the new value differs from the stored one, so bound listeners are told only about real
 * changes. Each class also keeps unrecognized incoming XML in ExtensionData, so a read-then-write
 * round trip does not drop members this code does not declare. The classes share no state and need
 * no call order: an instance is filled either by deserialization or by setting its properties
 * directly.
 */
namespace ZalroVan.NavBoxService {
    /// <summary>
    /// The serializer matches incoming XML on the Name and Namespace given to
    /// DataContractAttribute, not on the class name. Renaming the class is therefore harmless, but
    /// changing either string stops existing XML from binding to this type. SerializableAttribute
    /// also allows field-based serialization, which works on the private fields rather than the
    /// properties, and DebuggerStepThrough makes the debugger step over these accessors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Waypoint", Namespace="http://schemas.datacontract.org/2004/07/DorvinoDataContract")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Waypoint : object, global::System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// This field holds any XML elements that arrive but match no DataMember here. The
        /// DataContractSerializer fills it on read and writes its contents back on write, so extra
        /// members from a sender survive a read, modify and send cycle. NonSerialized keeps it out
        /// of field-based serialization.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets a field-based deserializer accept a stream that lacks this field
        /// without throwing. The field is then left at its default: false for bools, 0 for doubles
        /// and null for nullables.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool great_circleField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double latField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double lonField;
        
        /// <summary>
        /// Unlike lat and lon, rpm, sog and time are nullable here, so an absent or nil element
        /// arrives as null rather than 0. SimulationPoint declares rpm, sog and time as plain
        /// values, so copying from this type into that one needs an explicit choice for null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> rpmField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> sogField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> timeField;
        
        /// <summary>
        /// Browsable(false) hides this property from property grids. The serializer reaches it
        /// through IExtensibleDataObject, and replacing it raises no PropertyChanged.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// No Order or IsRequired is set, so the element is optional on read. Members without an
        /// Order are written in ordinal alphabetical order, which puts great_circle before lat,
        /// lon, rpm, sog and time whatever order they are declared in.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool great_circle {
            get {
                return this.great_circleField;
            }
            set {
                // The guard uses bool.Equals, so assigning the current value does nothing: there
                // is no field write and no event. Setting true over true is silent, while setting
                // true over false raises exactly one PropertyChanged for "great_circle".
                if ((this.great_circleField.Equals(value) != true)) {
                    this.great_circleField = value;
                    // The text passed here must match the property name exactly, because listeners
                    // look the property up by this string. If the property is renamed and the
                    // string is not, listeners keep showing the old value.
                    this.RaisePropertyChanged("great_circle");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double lat {
            get {
                return this.latField;
            }
            set {
                // double.Equals, unlike ==, treats NaN as equal to NaN, so assigning NaN over NaN
                // raises nothing. It also treats 0.0 and -0.0 as equal, so assigning -0.0 over a
                // stored 0.0 keeps 0.0 and fires no event.
                if ((this.latField.Equals(value) != true)) {
                    this.latField = value;
                    this.RaisePropertyChanged("lat");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double lon {
            get {
                return this.lonField;
            }
            set {
                if ((this.lonField.Equals(value) != true)) {
                    this.lonField = value;
                    this.RaisePropertyChanged("lon");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> rpm {
            get {
                return this.rpmField;
            }
            set {
                // Nullable<double>.Equals returns true when both sides are null or both hold equal
                // values. So null over null is silent, 12.5 over null fires once, and 12.5 over
                // 12.5 is silent.
                if ((this.rpmField.Equals(value) != true)) {
                    this.rpmField = value;
                    this.RaisePropertyChanged("rpm");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> sog {
            get {
                return this.sogField;
            }
            set {
                if ((this.sogField.Equals(value) != true)) {
                    this.sogField = value;
                    this.RaisePropertyChanged("sog");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> time {
            get {
                return this.timeField;
            }
            set {
                // DateTime equality compares ticks only and ignores Kind. Assigning a UTC time
                // over a local time with the same tick count counts as no change: the stored Kind
                // stays local and no event fires.
                if ((this.timeField.Equals(value) != true)) {
                    this.timeField = value;
                    this.RaisePropertyChanged("time");
                }
            }
        }
        
        /// <summary>
        /// This event is null until a listener subscribes. Instances built by deserialization start
        /// with no subscribers, so the setters the serializer calls while filling them raise
        /// nothing.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Every setter in this class funnels through this method. It is protected, so a derived
        /// class can raise notifications for members it adds.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied to a local first. If the last listener is removed on another
            // thread between the null check and the call, the local copy still holds the old
            // delegate, so the call cannot throw NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers the notification is dropped, so a setter costs only the
            // comparison and the field write.
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// This type shares Waypoint's contract namespace. Here lat, lon, rpm, sog, foc and time are
    /// plain values, so an element missing from incoming XML leaves 0 or DateTime.MinValue, and
    /// nothing distinguishes that from a real zero.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SimulationPoint", Namespace="http://schemas.datacontract.org/2004/07/DorvinoDataContract")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SimulationPoint : object, global::System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// As in Waypoint, unknown incoming elements are kept here and written back out on
        /// serialization.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> currentDirectionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> currentSpeedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double focField;
        
        /// <summary>
        /// isGC and isWaypoint are plain bools, so when either element is absent on read it comes
        /// through as false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isGCField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isWaypointField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double latField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double lonField;
        
        /// <summary>
        /// This rpm is non-nullable, unlike Waypoint.rpm. A missing element reads as 0, and a null
        /// from a Waypoint has to be turned into a number before it can be stored here.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double rpmField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> seaDirectionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> seaHeightField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> seaPeriodField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double sogField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> swellDirectionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> swellHeightField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> swellPeriodField;
        
        /// <summary>
        /// Because time is a non-nullable DateTime, a missing time element leaves this at
        /// default(DateTime). That is DateTime.MinValue with Kind Unspecified, since
        /// deserialization runs no constructor or initializer that could set another value.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime timeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> waveDirectionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> waveHeightField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> wavePeriodField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> windDirectionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> windSpeedField;
        
        /// <summary>
        /// Hidden from property grids and excluded from change notification, the same as in
        /// Waypoint.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Members are written in ordinal alphabetical order of their names: currentDirection comes
        /// first and windSpeed last. A newly added member lands in its alphabetical slot, not where
        /// it is declared.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> currentDirection {
            get {
                return this.currentDirectionField;
            }
            set {
                // Nullable members treat null as a separate state. Going from 3.2 to null fires
                // once, null to null is silent, and 3.2 to 3.2 is silent.
                if ((this.currentDirectionField.Equals(value) != true)) {
                    this.currentDirectionField = value;
                    this.RaisePropertyChanged("currentDirection");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> currentSpeed {
            get {
                return this.currentSpeedField;
            }
            set {
                if ((this.currentSpeedField.Equals(value) != true)) {
                    this.currentSpeedField = value;
                    this.RaisePropertyChanged("currentSpeed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double foc {
            get {
                return this.focField;
            }
            set {
                // This is a plain double compared with double.Equals, so NaN over NaN and -0.0
                // over 0.0 both count as no change.
                if ((this.focField.Equals(value) != true)) {
                    this.focField = value;
                    this.RaisePropertyChanged("foc");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool isGC {
            get {
                return this.isGCField;
            }
            set {
                // This is the same bool guard as great_circle in Waypoint: only a true/false flip
                // writes the field and raises the event.
                if ((this.isGCField.Equals(value) != true)) {
                    this.isGCField = value;
                    this.RaisePropertyChanged("isGC");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool isWaypoint {
            get {
                return this.isWaypointField;
            }
            set {
                if ((this.isWaypointField.Equals(value) != true)) {
                    this.isWaypointField = value;
                    this.RaisePropertyChanged("isWaypoint");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double lat {
            get {
                return this.latField;
            }
            set {
                if ((this.latField.Equals(value) != true)) {
                    this.latField = value;
                    this.RaisePropertyChanged("lat");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double lon {
            get {
                return this.lonField;
            }
            set {
                if ((this.lonField.Equals(value) != true)) {
                    this.lonField = value;
                    this.RaisePropertyChanged("lon");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double rpm {
            get {
                return this.rpmField;
            }
            set {
                if ((this.rpmField.Equals(value) != true)) {
                    this.rpmField = value;
                    this.RaisePropertyChanged("rpm");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> seaDirection {
            get {
                return this.seaDirectionField;
            }
            set {
                if ((this.seaDirectionField.Equals(value) != true)) {
                    this.seaDirectionField = value;
                    this.RaisePropertyChanged("seaDirection");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> seaHeight {
            get {
                return this.seaHeightField;
            }
            set {
                if ((this.seaHeightField.Equals(value) != true)) {
                    this.seaHeightField = value;
                    this.RaisePropertyChanged("seaHeight");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> seaPeriod {
            get {
                return this.seaPeriodField;
            }
            set {
                if ((this.seaPeriodField.Equals(value) != true)) {
                    this.seaPeriodField = value;
                    this.RaisePropertyChanged("seaPeriod");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double sog {
            get {
                return this.sogField;
            }
            set {
                // sog here cannot be null, so a change is reported only when the numeric value
                // differs. For example, 0 over an absent-on-read default of 0 is silent.
                if ((this.sogField.Equals(value) != true)) {
                    this.sogField = value;
                    this.RaisePropertyChanged("sog");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> swellDirection {
            get {
                return this.swellDirectionField;
            }
            set {
                if ((this.swellDirectionField.Equals(value) != true)) {
                    this.swellDirectionField = value;
                    this.RaisePropertyChanged("swellDirection");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> swellHeight {
            get {
                return this.swellHeightField;
            }
            set {
                if ((this.swellHeightField.Equals(value) != true)) {
                    this.swellHeightField = value;
                    this.RaisePropertyChanged("swellHeight");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> swellPeriod {
            get {
                return this.swellPeriodField;
            }
            set {
                if ((this.swellPeriodField.Equals(value) != true)) {
                    this.swellPeriodField = value;
                    this.RaisePropertyChanged("swellPeriod");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                // DateTime.Equals compares ticks and ignores Kind. Re-assigning the same instant
                // with a different Kind changes neither the stored value nor the listeners' view.
                if ((this.timeField.Equals(value) != true)) {
                    this.timeField = value;
                    this.RaisePropertyChanged("time");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> waveDirection {
            get {
                return this.waveDirectionField;
            }
            set {
                if ((this.waveDirectionField.Equals(value) != true)) {
                    this.waveDirectionField = value;
                    this.RaisePropertyChanged("waveDirection");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> waveHeight {
            get {
                return this.waveHeightField;
            }
            set {
                if ((this.waveHeightField.Equals(value) != true)) {
                    this.waveHeightField = value;
                    this.RaisePropertyChanged("waveHeight");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> wavePeriod {
            get {
                return this.wavePeriodField;
            }
            set {
                if ((this.wavePeriodField.Equals(value) != true)) {
                    this.wavePeriodField = value;
                    this.RaisePropertyChanged("wavePeriod");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> windDirection {
            get {
                return this.windDirectionField;
            }
            set {
                if ((this.windDirectionField.Equals(value) != true)) {
                    this.windDirectionField = value;
                    this.RaisePropertyChanged("windDirection");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> windSpeed {
            get {
                return this.windSpeedField;
            }
            set {
                if ((this.windSpeedField.Equals(value) != true)) {
                    this.windSpeedField = value;
                    this.RaisePropertyChanged("windSpeed");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// This mirrors Waypoint's helper. The two classes share no base type, so each declares its
        /// own event and raiser.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// This type is bound under a different contract namespace from the two point types, so XML
    /// must carry that namespace to deserialize into it. Every member except Imo is nullable or a
    /// string, so absent values arrive as null, while Imo reads as 0 when absent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="VesselData", Namespace="http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VesselData : object, global::System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// This field keeps incoming elements this class does not declare and re-emits them on
        /// write. NonSerialized excludes it from field-based serialization.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// EmitDefaultValue is left at its default, so a null member is still written, as an
        /// element marked nil, rather than left out. The receiver therefore sees every member
        /// explicitly.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> BreadthField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> BuiltYearField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallsignField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> DeadWeightField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> DraugthField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlagField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> GrossTonnageField;
        
        /// <summary>
        /// Imo is a plain int, so 0 stands both for an explicit zero and for a missing element.
        /// MMSI, being nullable, can tell these cases apart, but Imo cannot.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ImoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> LengthField;
        
        /// <summary>
        /// A nil MMSI element deserializes to null, and a present value is stored as an int.
        /// Assigning the same number again is silent because Nullable&lt;int&gt;.Equals compares
        /// the wrapped values.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> MMSIField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VesselGroupField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VesselTypeField;
        
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Breadth {
            get {
                return this.BreadthField;
            }
            set {
                if ((this.BreadthField.Equals(value) != true)) {
                    this.BreadthField = value;
                    this.RaisePropertyChanged("Breadth");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> BuiltYear {
            get {
                return this.BuiltYearField;
            }
            set {
                if ((this.BuiltYearField.Equals(value) != true)) {
                    this.BuiltYearField = value;
                    this.RaisePropertyChanged("BuiltYear");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Callsign {
            get {
                return this.CallsignField;
            }
            set {
                // Strings are compared by reference, not by content. Assigning a different
                // instance with the same text, such as one freshly read from another message,
                // replaces the field and fires PropertyChanged. Assigning the same instance, or
                // null over null, is silent.
                if ((object.ReferenceEquals(this.CallsignField, value) != true)) {
                    this.CallsignField = value;
                    this.RaisePropertyChanged("Callsign");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> DeadWeight {
            get {
                return this.DeadWeightField;
            }
            set {
                if ((this.DeadWeightField.Equals(value) != true)) {
                    this.DeadWeightField = value;
                    this.RaisePropertyChanged("DeadWeight");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Draugth {
            get {
                return this.DraugthField;
            }
            set {
                if ((this.DraugthField.Equals(value) != true)) {
                    this.DraugthField = value;
                    // This is the same nullable guard as Breadth: null and a number are different
                    // states, and two equal numbers are not.
                    this.RaisePropertyChanged("Draugth");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Flag {
            get {
                return this.FlagField;
            }
            set {
                if ((object.ReferenceEquals(this.FlagField, value) != true)) {
                    this.FlagField = value;
                    this.RaisePropertyChanged("Flag");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> GrossTonnage {
            get {
                return this.GrossTonnageField;
            }
            set {
                if ((this.GrossTonnageField.Equals(value) != true)) {
                    this.GrossTonnageField = value;
                    this.RaisePropertyChanged("GrossTonnage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Imo {
            get {
                return this.ImoField;
            }
            set {
                // int.Equals makes re-assigning the same number silent. Setting 0 over a
                // missing-on-read 0 raises nothing, even though the caller may have meant an
                // explicit value.
                if ((this.ImoField.Equals(value) != true)) {
                    this.ImoField = value;
                    this.RaisePropertyChanged("Imo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Length {
            get {
                return this.LengthField;
            }
            set {
                if ((this.LengthField.Equals(value) != true)) {
                    this.LengthField = value;
                    this.RaisePropertyChanged("Length");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MMSI {
            get {
                return this.MMSIField;
            }
            set {
                if ((this.MMSIField.Equals(value) != true)) {
                    this.MMSIField = value;
                    this.RaisePropertyChanged("MMSI");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                // Name follows the same reference check as Callsign. Text that is equal but held
                // in a new string instance still counts as a change.
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VesselGroup {
            get {
                return this.VesselGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.VesselGroupField, value) != true)) {
                    this.VesselGroupField = value;
                    this.RaisePropertyChanged("VesselGroup");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VesselType {
            get {
                return this.VesselTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.VesselTypeField, value) != true)) {
                    this.VesselTypeField = value;
                    this.RaisePropertyChanged("VesselType");
                }
            }
        }
        
        /// <summary>
        /// Like the point types, this event starts null and receives no calls while the serializer
        /// fills a fresh instance.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The handler is captured once, so concurrent unsubscription cannot null it between
            // the check and the call.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // The sender is this instance and the argument carries only the property name.
                // Listeners read the new value back through the property.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
