/*
 * Holds one user's settings for data contract serialization: only members marked DataMember are
 * written out and read back. The members are plain auto-properties. They check nothing and raise
 * no change events, so the class carries data only. A member added without DataMember is not kept
 * between sessions.
 */
using System.Runtime.Serialization;
using ZalroVan.PortalService;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// Settings of one user, kept between sessions by <see cref="UserConfigurationStorage"/> (one
    /// file per user, found by UserName) and changed through <see cref="UserConfigurationManager"/>.
    /// </summary>
    [DataContract]
    internal class UserConfiguration
    {
        /// <summary>
        /// UserName ties a stored file to its user, so it must be set before the configuration is
        /// saved.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Key of the user's object cache, made on first use.
        /// </summary>
        [DataMember]
        public byte[] CacheEncryptionKey { get; set; }

        /// <summary>
        /// An enum without its own data contract is serialized by member name, so renaming a
        /// MapModeType member stops older files with that name from being read back.
        /// </summary>
        [DataMember]
        public MapModeType MapMode { get; set; }

        [DataMember]
        public UserObjectsVisualStateInfo UserObjectsVisualStateInformation { get; set; }

        [DataMember]
        public PiracyStateInfo PiracyStateInformation { get; set; }

        [DataMember]
        public bool IsMapScaleIndicatorVisible { get; set; }

        [DataMember]
        public bool IsCursorPositionPanelVisible { get; set; }

        [DataMember]
        public bool IsGoToPositionPanelVisible { get; set; }

        [DataMember]
        public bool IsLatLonGridVisible { get; set; }

        [DataMember]
        public bool IsSearchPortPanelVisible { get; set; }

        /// <summary>
        /// Data contract deserialization does not run constructors or property initialisers. Any
        /// flag missing from an older file therefore comes back as false.
        /// </summary>
        [DataMember]
        public bool IsUseLocalTime { get; set; }

        [DataMember]
        public bool IsUseKnotsForWindUnits { get; set; }

        [DataMember]
        public bool IsShowCustomersWithoutVessels { get; set; }

        [DataMember]
        public bool IsShowImoNumbers { get; set; }

        /// <summary>
        /// The settings named with "Not" turn false, their default, into the feature being on. For
        /// example, IsNotUseTrackColouring false means the track is coloured.
        /// </summary>
        [DataMember]
        public bool IsNotUseTrackColouring { get; set; }

        [DataMember]
        public bool IsNotShowActivePassagePlan { get; set; }

        [DataMember]
        public bool IsNotGroupVessels { get; set; }

        [DataMember]
        public bool IsShowFavoriteVessels { get; set; }

        [DataMember]
        public bool IsExtendedCoordinatesFormat { get; set; }

        [DataMember]
        public bool IsDecimalDegreesCoordinatesFormatInReports { get; set; }

        /// <summary>
        /// The value is stored as it is given; nothing here reads or changes it.
        /// </summary>
        [DataMember]
        public string LatestNews { get; set; }

        [DataMember]
        public FleetFilter FleetFilterType { get; set; }

        [DataMember]
        public int FleetFilterValue { get; set; }

        [DataMember]
        public bool HideFleetFilter { get; set; }
    }
}
