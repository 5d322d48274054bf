using System;

using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// The attribute is placed before the doc comment, so the summary below does not attach to the
    /// class.
    /// </summary>
    [Serializable]
    /// <summary>
    /// The geography info.
    /// </summary>
    public class GeographyInfo
    {
        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="GeographyInfo" /> class.
        /// </summary>
        public GeographyInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeographyInfo" /> class.
        /// </summary>
        public GeographyInfo(int? format = default(int?), byte[] data = default(byte[]))
        {
            // Format says how Data is to be read; both are stored as passed, and the array is not
            // copied.
            Format = format;
            Data = data;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the Format.
        /// </summary>
        /// <value> The Format. </value>
        [JsonProperty(PropertyName = "format")]
        public int? Format { get; set; }

        /// <summary>
        /// Gets or sets the Data.
        /// </summary>
        /// <value> The Data. </value>
        [JsonProperty(PropertyName = "data")]
        public byte[] Data { get; set; }

        #endregion
    }
}
