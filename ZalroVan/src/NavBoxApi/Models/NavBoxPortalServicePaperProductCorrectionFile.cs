namespace NavBoxApi.Models
{ 
	using Newtonsoft.Json;

	/// <summary>
	/// Correction page file; Data holds the raw bytes.
	/// </summary>
	public class NavBoxPortalServicePaperProductCorrectionFile
	{
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServicePaperProductCorrectionFile class
        /// </summary>
        public NavBoxPortalServicePaperProductCorrectionFile()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// NavBoxPortalServicePaperProductCorrectionFile class
        /// </summary>
        public NavBoxPortalServicePaperProductCorrectionFile(string correctionPageType = default(string), byte[] data = default(byte[]))
        {
            CorrectionPageType = correctionPageType;
            Data = data;
        }
        
        [JsonProperty(PropertyName = "CorrectionPageType")]
        public string CorrectionPageType { get; set; }

        /// <summary>
        /// Newtonsoft.Json writes a byte[] as a base64 string and reads it back the same way.
        /// </summary>
        [JsonProperty(PropertyName = "Data")]
        public byte[] Data { get; set; }

	}
}
