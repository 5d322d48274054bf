/*
 * Represents one node in the update-status report tree, built on InfoNodeBaseViewModel. It adds
 * the time an update was applied and a database version string, mapped to JSON by Newtonsoft.Json.
 * CastedSubNodes presents the base sub-nodes as nodes of this type and keeps the first result for
 * later reads.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.Auxiliary;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Model for Update Status report node
    /// </summary>
    public partial class UpdateStatusInfoNodeViewModel : InfoNodeBaseViewModel
    {
        /// <summary>
        /// Initializes a new instance of the UpdateStatusInfoNodeViewModel class.
        /// </summary>
        public UpdateStatusInfoNodeViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UpdateStatusInfoNodeViewModel class.
        /// </summary>
        public UpdateStatusInfoNodeViewModel(int? type = default(int?), string name = default(string), IList<object> subNodes = default(IList<object>), DateTime? appliedTime = default(DateTime?), string databaseVersion = default(string))
            : base(type, name, subNodes)
        {
            // Type, name and sub-nodes are handled by the base constructor; only the two update
            // fields are stored here.
            AppliedTime = appliedTime;
            DatabaseVersion = databaseVersion;
        }

        /// <summary>
        /// Null when the JSON has no applied time.
        /// </summary>
        [JsonProperty(PropertyName = "appliedTime")]
        public DateTime? AppliedTime { get; set; }

        /// <summary>
        /// Kept as raw text; it is never parsed or compared here.
        /// </summary>
        [JsonProperty(PropertyName = "databaseVersion")]
        public string DatabaseVersion { get; set; }

        #region =====   PUBLIC   =========================================================================

        public List<UpdateStatusInfoNodeViewModel> CastedSubNodes
        {
            get
            {
                // Computed on first read and then reused. Later edits to the base sub-nodes are
                // not seen, and a null result is recomputed on the next read.
                return _castedSubNodes ?? (_castedSubNodes = this.GetCastedSubNodes<UpdateStatusInfoNodeViewModel>());
            }
        }

        #endregion

        #region =====   PRIVATE  =========================================================================

        /// <summary>
        /// Backing cache for CastedSubNodes; it stays null until the property is first read.
        /// </summary>
        private List<UpdateStatusInfoNodeViewModel> _castedSubNodes;

        #endregion
    }
}
