using System.Runtime.Serialization;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// Which user object categories and objects are shown on the map; kept between sessions in
    /// the user's configuration.
    /// </summary>
    [DataContract]
    internal class UserObjectsVisualStateInfo
    {
        [DataMember]
        public int[] VisibleCategoryIds { get; set; }

        [DataMember]
        public int[] VisibleObjectIds { get; set; }
    }
}
