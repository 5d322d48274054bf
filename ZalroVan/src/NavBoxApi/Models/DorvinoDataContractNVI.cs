/*
 * Describes one voyage report as a JSON data contract, with flat nullable values plus nested
 * position, cargo, RPM-range and MCR-range objects and a list of route points. Newtonsoft.Json
 * reads and writes it through the JsonProperty attributes, which fix each wire key apart from the
 * C# property name. The attribute string, not the property name, is what has to match the JSON on
 * the other side. The class only holds values: it checks nothing and converts nothing, so any mix
 * of nulls is a valid instance.
 */
namespace NavBoxApi.Models
{
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public partial class DorvinoDataContractNVI
    {
        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractNVI class.
        /// </summary>
        public DorvinoDataContractNVI() { }

        /// <summary>
        /// Initializes a new instance of the DorvinoDataContractNVI class.
        /// </summary>
        public DorvinoDataContractNVI(string vesselName = default(string), int? imoNumber = default(int?), string callSign = default(string), DateTime? reportTime = default(DateTime?), string voyageNumber = default(string), string loadingCondition = default(string), string departurePortName = default(string), string departurePilotStationName = default(string), DorvinoDataContractDorvinoPosition departurePilotStationPosition = default(DorvinoDataContractDorvinoPosition), DateTime? eTD = default(DateTime?), string destinationPortName = default(string), string destinationPilotStationName = default(string), DorvinoDataContractDorvinoPosition destinationPilotStationPosition = default(DorvinoDataContractDorvinoPosition), DateTime? eTA = default(DateTime?), int? requestArrivalTimeMarginInMinutes = default(int?), string arrivalTimeMarginReason = default(string), DorvinoDataContractBulkerCargo natureOfCargoPrimary = default(DorvinoDataContractBulkerCargo), object primaryOnDeckCargo = default(object), DorvinoDataContractBulkerCargo natureOfCargoSecondary = default(DorvinoDataContractBulkerCargo), object secondaryOnDeckCargo = default(object), string natureOfCargoUndefined = default(string), double? expectedDepatureDraftForeInMeters = default(double?), double? expectedDepatureDraftAftInMeters = default(double?), double? gMInMeters = default(double?), bool? canSailInWinterZone = default(bool?), double? calmSeaSpeedInKnots = default(double?), int? mastersIntendedRMPSetting = default(int?), DorvinoDataContractRpmRange minMaxRpm = default(DorvinoDataContractRpmRange), DorvinoDataContractRpmRange unusableRpmRange1 = default(DorvinoDataContractRpmRange), DorvinoDataContractRpmRange unusableRpmRange2 = default(DorvinoDataContractRpmRange), DorvinoDataContractRpmRange ultraSlowRpmRange = default(DorvinoDataContractRpmRange), DorvinoDataContractMcrRange minMaxMcr = default(DorvinoDataContractMcrRange), DorvinoDataContractMcrRange unusableMcrRange1 = default(DorvinoDataContractMcrRange), DorvinoDataContractMcrRange unusableMcrRange2 = default(DorvinoDataContractMcrRange), bool? scrubberEquipped = default(bool?), object fuelToUseInOpenOcean = default(object), object fuelToUseInECA = default(object), string shipMasterName = default(string), string remark = default(string), IList<DorvinoDataContractDorvinoLegPoint> intendedRoute = default(IList<DorvinoDataContractDorvinoLegPoint>))
        {
            // Every parameter defaults to null, so callers can name just the fields they know and
            // leave the rest in the same state the parameterless constructor gives. The
            // assignments store values as given, with no checks, so an ETA earlier than ETD or a
            // negative draft is accepted. Several string and nullable parameters sit next to each
            // other, so a positional call that swaps two of them still compiles.
            VesselName = vesselName;
            ImoNumber = imoNumber;
            CallSign = callSign;
            ReportTime = reportTime;
            VoyageNumber = voyageNumber;
            LoadingCondition = loadingCondition;
            DeparturePortName = departurePortName;
            DeparturePilotStationName = departurePilotStationName;
            DeparturePilotStationPosition = departurePilotStationPosition;
            ETD = eTD;
            DestinationPortName = destinationPortName;
            DestinationPilotStationName = destinationPilotStationName;
            DestinationPilotStationPosition = destinationPilotStationPosition;
            ETA = eTA;
            RequestArrivalTimeMarginInMinutes = requestArrivalTimeMarginInMinutes;
            ArrivalTimeMarginReason = arrivalTimeMarginReason;
            NatureOfCargoPrimary = natureOfCargoPrimary;
            PrimaryOnDeckCargo = primaryOnDeckCargo;
            NatureOfCargoSecondary = natureOfCargoSecondary;
            SecondaryOnDeckCargo = secondaryOnDeckCargo;
            NatureOfCargoUndefined = natureOfCargoUndefined;
            ExpectedDepatureDraftForeInMeters = expectedDepatureDraftForeInMeters;
            ExpectedDepatureDraftAftInMeters = expectedDepatureDraftAftInMeters;
            GMInMeters = gMInMeters;
            CanSailInWinterZone = canSailInWinterZone;
            CalmSeaSpeedInKnots = calmSeaSpeedInKnots;
            MastersIntendedRMPSetting = mastersIntendedRMPSetting;
            // Each range argument is stored by reference. Passing one DorvinoDataContractRpmRange
            // instance for two parameters makes both properties share it, so changing FromRpm
            // through one also changes the other.
            MinMaxRpm = minMaxRpm;
            UnusableRpmRange1 = unusableRpmRange1;
            UnusableRpmRange2 = unusableRpmRange2;
            UltraSlowRpmRange = ultraSlowRpmRange;
            MinMaxMcr = minMaxMcr;
            UnusableMcrRange1 = unusableMcrRange1;
            UnusableMcrRange2 = unusableMcrRange2;
            ScrubberEquipped = scrubberEquipped;
            FuelToUseInOpenOcean = fuelToUseInOpenOcean;
            FuelToUseInECA = fuelToUseInECA;
            ShipMasterName = shipMasterName;
            Remark = remark;
            // The route list is the caller's own IList and is not copied, so later changes to that
            // list show up in this report and in anything serialized from it.
            IntendedRoute = intendedRoute;
        }

        /// <summary>
        /// Every property is nullable. When a key is missing from incoming JSON, Newtonsoft.Json
        /// leaves the property null, and readers must treat that as unknown rather than as zero,
        /// false or empty.
        /// </summary>
        [JsonProperty(PropertyName = "vesselName")]
        public string VesselName { get; set; }

        [JsonProperty(PropertyName = "imoNumber")]
        public int? ImoNumber { get; set; }

        [JsonProperty(PropertyName = "callSign")]
        public string CallSign { get; set; }

        /// <summary>
        /// ReportTime, ETD and ETA keep whatever DateTime kind the serializer assigns when parsing.
        /// The class does no time-zone conversion, so normalise them before comparing one with
        /// another.
        /// </summary>
        [JsonProperty(PropertyName = "reportTime")]
        public DateTime? ReportTime { get; set; }

        [JsonProperty(PropertyName = "voyageNumber")]
        public string VoyageNumber { get; set; }

        [JsonProperty(PropertyName = "loadingCondition")]
        public string LoadingCondition { get; set; }

        [JsonProperty(PropertyName = "departurePortName")]
        public string DeparturePortName { get; set; }

        [JsonProperty(PropertyName = "departurePilotStationName")]
        public string DeparturePilotStationName { get; set; }

        [JsonProperty(PropertyName = "departurePilotStationPosition")]
        public DorvinoDataContractDorvinoPosition DeparturePilotStationPosition { get; set; }

        /// <summary>
        /// ETD, ETA and GMInMeters use upper-case keys while their neighbours use camel case.
        /// Newtonsoft.Json writes the attribute string exactly, and on reading it falls back to a
        /// case-insensitive match, so changing these keys to camel case would change the output
        /// that receivers see.
        /// </summary>
        [JsonProperty(PropertyName = "ETD")]
        public DateTime? ETD { get; set; }

        [JsonProperty(PropertyName = "destinationPortName")]
        public string DestinationPortName { get; set; }

        [JsonProperty(PropertyName = "destinationPilotStationName")]
        public string DestinationPilotStationName { get; set; }

        [JsonProperty(PropertyName = "destinationPilotStationPosition")]
        public DorvinoDataContractDorvinoPosition DestinationPilotStationPosition { get; set; }

        [JsonProperty(PropertyName = "ETA")]
        public DateTime? ETA { get; set; }

        [JsonProperty(PropertyName = "requestArrivalTimeMarginInMinutes")]
        public int? RequestArrivalTimeMarginInMinutes { get; set; }

        [JsonProperty(PropertyName = "arrivalTimeMarginReason")]
        public string ArrivalTimeMarginReason { get; set; }

        /// <summary>
        /// Primary and secondary cargo each nest a DorvinoDataContractBulkerCargo that holds only a
        /// nullable Number under the Pascal-case key Number. An incoming natureOfCargoPrimary
        /// object whose Number is 3 gives NatureOfCargoPrimary.Number == 3, and an absent object
        /// leaves the whole property null.
        /// </summary>
        [JsonProperty(PropertyName = "natureOfCargoPrimary")]
        public DorvinoDataContractBulkerCargo NatureOfCargoPrimary { get; set; }

        /// <summary>
        /// Typed as object, this takes whatever JSON shape arrives. Newtonsoft.Json yields a
        /// JObject for an object, a JArray for an array and a plain value for a scalar, so
        /// consumers must check the runtime type first. FuelToUseInOpenOcean and FuelToUseInECA
        /// behave the same way.
        /// </summary>
        [JsonProperty(PropertyName = "primaryOnDeckCargo")]
        public object PrimaryOnDeckCargo { get; set; }

        [JsonProperty(PropertyName = "natureOfCargoSecondary")]
        public DorvinoDataContractBulkerCargo NatureOfCargoSecondary { get; set; }

        [JsonProperty(PropertyName = "secondaryOnDeckCargo")]
        public object SecondaryOnDeckCargo { get; set; }

        [JsonProperty(PropertyName = "natureOfCargoUndefined")]
        public string NatureOfCargoUndefined { get; set; }

        /// <summary>
        /// The key is matched by its exact text, expectedDepatureDraftForeInMeters. Renaming the
        /// property does not affect serialization, but editing the attribute text changes the key
        /// that is read and written; the aft draft key works the same way.
        /// </summary>
        [JsonProperty(PropertyName = "expectedDepatureDraftForeInMeters")]
        public double? ExpectedDepatureDraftForeInMeters { get; set; }

        [JsonProperty(PropertyName = "expectedDepatureDraftAftInMeters")]
        public double? ExpectedDepatureDraftAftInMeters { get; set; }

        [JsonProperty(PropertyName = "GMInMeters")]
        public double? GMInMeters { get; set; }

        [JsonProperty(PropertyName = "canSailInWinterZone")]
        public bool? CanSailInWinterZone { get; set; }

        [JsonProperty(PropertyName = "calmSeaSpeedInKnots")]
        public double? CalmSeaSpeedInKnots { get; set; }

        [JsonProperty(PropertyName = "mastersIntendedRMPSetting")]
        public int? MastersIntendedRMPSetting { get; set; }

        /// <summary>
        /// The RPM ranges hold FromRpm and ToRpm values that are both nullable and never ordered by
        /// this code. A range with only one end set, or with FromRpm above ToRpm, deserializes
        /// without error.
        /// </summary>
        [JsonProperty(PropertyName = "minMaxRpm")]
        public DorvinoDataContractRpmRange MinMaxRpm { get; set; }

        [JsonProperty(PropertyName = "unusableRpmRange1")]
        public DorvinoDataContractRpmRange UnusableRpmRange1 { get; set; }

        [JsonProperty(PropertyName = "unusableRpmRange2")]
        public DorvinoDataContractRpmRange UnusableRpmRange2 { get; set; }

        [JsonProperty(PropertyName = "ultraSlowRpmRange")]
        public DorvinoDataContractRpmRange UltraSlowRpmRange { get; set; }

        /// <summary>
        /// MCR ranges have the same shape, with FromMcr and ToMcr. Nothing here checks that
        /// MastersIntendedRMPSetting falls inside MinMaxRpm or outside the unusable ranges.
        /// </summary>
        [JsonProperty(PropertyName = "minMaxMcr")]
        public DorvinoDataContractMcrRange MinMaxMcr { get; set; }

        [JsonProperty(PropertyName = "unusableMcrRange1")]
        public DorvinoDataContractMcrRange UnusableMcrRange1 { get; set; }

        [JsonProperty(PropertyName = "unusableMcrRange2")]
        public DorvinoDataContractMcrRange UnusableMcrRange2 { get; set; }

        [JsonProperty(PropertyName = "scrubberEquipped")]
        public bool? ScrubberEquipped { get; set; }

        [JsonProperty(PropertyName = "fuelToUseInOpenOcean")]
        public object FuelToUseInOpenOcean { get; set; }

        [JsonProperty(PropertyName = "fuelToUseInECA")]
        public object FuelToUseInECA { get; set; }

        [JsonProperty(PropertyName = "shipMasterName")]
        public string ShipMasterName { get; set; }

        [JsonProperty(PropertyName = "remark")]
        public string Remark { get; set; }

        /// <summary>
        /// An absent intendedRoute key leaves this null, while an empty JSON array gives an empty
        /// list, so code that iterates must handle both. Points keep the order of the JSON array.
        /// </summary>
        [JsonProperty(PropertyName = "intendedRoute")]
        public IList<DorvinoDataContractDorvinoLegPoint> IntendedRoute { get; set; }
    }
}
