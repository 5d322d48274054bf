using System;

using Newtonsoft.Json;

using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// *.CorrectionInfo class.
    /// </summary>
    public class CorrectionInfoViewModel
    {
        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="CorrectionInfoViewModel" /> class.
        /// </summary>
        public CorrectionInfoViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CorrectionInfoViewModel" /> class.
        /// </summary>
        /// <param name="nmNumber"> The nmNumber. </param>
        /// <param name="year"> The year. </param>
        /// <param name="publicationWeekNumber"> The publicationWeekNumber. </param>
        /// <param name="publicationYear"> The publicationYear. </param>
        /// <param name="type"> The type. </param>
        /// <param name="isCancelled"> The isCancelled. </param>
        /// <param name="dateApplied"> The dateApplied. </param>
        public CorrectionInfoViewModel(int? nmNumber = default(int?), int? year = default(int?), int? publicationWeekNumber = default(int?), int? publicationYear = default(int?), string type = default(string), bool? isCancelled = default(bool?), DateTime? dateApplied = default(DateTime?))
        {
            NmNumber = nmNumber;
            Year = year;
            PublicationWeekNumber = publicationWeekNumber;
            PublicationYear = publicationYear;
            Type = type;
            IsCancelled = isCancelled;
            DateApplied = dateApplied;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the nmnumber.
        /// </summary>
        /// <value> The nmnumber. </value>
        [JsonProperty(PropertyName = "nmNumber")]
        public int? NmNumber { get; set; }

        /// <summary>
        /// Gets or sets the Year.
        /// </summary>
        /// <value> The Year. </value>
        [JsonProperty(PropertyName = "year")]
        public int? Year { get; set; }

        /// <summary>
        /// Gets or sets the PublicationWeekNumber.
        /// </summary>
        /// <value> The PublicationWeekNumber. </value>
        [JsonProperty(PropertyName = "publicationWeekNumber")]
        public int? PublicationWeekNumber { get; set; }

        /// <summary>
        /// Gets or sets the PublicationYear.
        /// </summary>
        /// <value> The PublicationYear. </value>
        [JsonProperty(PropertyName = "publicationYear")]
        public int? PublicationYear { get; set; }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        /// <value> The Type. </value>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Derived from Type and not serialized by name. Enum.TryParse is case-sensitive here, so a
        /// null, empty or unknown type string reads as Update.
        /// </summary>
        public CorrectionTypeEnum CorrectionType
        {
            get
            {
	            // A numeric string parses too, even one that matches no named member.
	            if (Enum.TryParse(Type, out CorrectionTypeEnum type))
                    {
                        return type;
                    }

                    return CorrectionTypeEnum.Update;
            }
        }

        /// <summary>
        /// Gets or sets the isCancelled.
        /// </summary>
        /// <value> The isCancelled. </value>
        [JsonProperty(PropertyName = "isCancelled")]
        public bool? IsCancelled { get; set; }

        /// <summary>
        /// Gets or sets the dateApplied.
        /// </summary>
        /// <value> The dateApplied. </value>
        [JsonProperty(PropertyName = "dateApplied")]
        public DateTime? DateApplied { get; set; }

        #endregion
    }
}
