namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Extra vessel data: a preview image, crew pictures, and the NavTv setup.
    /// </summary>
    public class VesselAdditionalInfoViewModel
    {
        /// <summary>Initializes a new instance of the VesselAdditionalInfoViewModel class.</summary>
        public VesselAdditionalInfoViewModel() { }
        /// <summary>Initializes a new instance of the VesselAdditionalInfoViewModel class.</summary>
        public VesselAdditionalInfoViewModel(byte[] previewImageBytes = default(byte[]), IList<VesselCrewPictureInfoViewModel> crewPicturesInfo = default(IList<VesselCrewPictureInfoViewModel>), NavTvConfigurationViewModel navTvConfiguration = default(NavTvConfigurationViewModel), bool? isNavTvConfigurationAvailable = default(bool?))
        {
            // The image arrives as base64 in JSON and is decoded into this array. A missing image
            // gives null.
            PreviewImageBytes = previewImageBytes;
            CrewPicturesInfo = crewPicturesInfo;
            // NavTvConfiguration and IsNavTvConfigurationAvailable are set independently. One may
            // be set while the other is null.
            NavTvConfiguration = navTvConfiguration;
            IsNavTvConfigurationAvailable = isNavTvConfigurationAvailable;
        }

        /// <summary>Gets or sets the PreviewImageBytes.</summary>
        [JsonProperty(PropertyName = "previewImageBytes")]
        public byte[] PreviewImageBytes { get; set; }

        /// <summary>Gets or sets the CrewPicturesInfo.</summary>
        [JsonProperty(PropertyName = "crewPicturesInfo")]
        public IList<VesselCrewPictureInfoViewModel> CrewPicturesInfo { get; set; }

        /// <summary>Gets or sets the NavTvConfiguration.</summary>
        [JsonProperty(PropertyName = "navTvConfiguration")]
        public NavTvConfigurationViewModel NavTvConfiguration { get; set; }

        /// <summary>Gets or sets the IsNavTvConfigurationAvailable.</summary>
        [JsonProperty(PropertyName = "isNavTvConfigurationAvailable")]
        public bool? IsNavTvConfigurationAvailable { get; set; }
    }
}
