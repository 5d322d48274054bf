namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// The order fields that were changed during approval.
    /// </summary>
    public class OrderFieldsChangesViewModel
    {
        /// <summary>Initializes a new instance of the OrderFieldsChangesViewModel class.</summary>
        public OrderFieldsChangesViewModel() { }

        /// <summary>Initializes a new instance of the OrderFieldsChangesViewModel class.</summary>
        public OrderFieldsChangesViewModel(IList<FieldChangeViewModel> changes = default(IList<FieldChangeViewModel>))
        {
            Changes = changes;
        }

        [JsonProperty(PropertyName = "changes")]
        public IList<FieldChangeViewModel> Changes { get; set; }

        /// <summary>
        /// The change of the named field, or null when that field was not changed.
        /// </summary>
        public FieldChangeViewModel GetFieldChange(string fieldName)
        {
            return Changes?.FirstOrDefault(change => change != null && change.FieldName == fieldName);
        }
    }
}
