/*
 * Holds a user record (id, e-mail, full name, customer id and name) whose properties map to JSON
 * keys through Newtonsoft attributes, and notifies bound listeners through INotifyPropertyChanged.
 * Only UpdateVales raises change events; setting properties directly or through a constructor
 * raises none.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public  class UserBaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Compares ordinally, so case matters: stored "a@x" against "A@x" differs, the value is
        /// overwritten and one event raised. Null against null counts as equal and raises nothing,
        /// while null against empty differs. Id and CustomerId are never touched here.
        /// </summary>
        public void UpdateVales(string email, string fullName, string customerName)
        {
            if (string.CompareOrdinal(email, EMail) != 0)
            {
                EMail = email;                
                RaisePropertyChanged("EMail");
            }
            if (string.CompareOrdinal(fullName, FullName) != 0)
            {
                FullName = fullName;
                RaisePropertyChanged("FullName");
            }
            if (string.CompareOrdinal(CustomerName, customerName) != 0)
            {
                CustomerName = customerName;                
                RaisePropertyChanged("CustomerName");
            }
        }
        /// <summary>
        /// The null-conditional call skips the event when nobody is subscribed.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public UserBaseViewModel()
        {
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above, not this one,
        /// since C# prefers the overload without optional parameters.
        /// </summary>
        public UserBaseViewModel(int? id = default(int?), string eMail = default(string), string fullName = default(string), int? customerId = default(int?), string customerName = default(string))
            
        {
            Id = id;
            EMail = eMail;            
            FullName = fullName;            
            CustomerId = customerId;            
            CustomerName = customerName;
        }
        /// <summary>
        /// Gets or sets id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets eMail
        /// </summary>
        [JsonProperty(PropertyName = "eMail")]
        public string EMail { get; set; }

        /// <summary>
        /// Gets or sets fullName
        /// </summary>
        [JsonProperty(PropertyName = "fullName")]
        public string FullName { get; set; }
        
        /// <summary>
        /// Gets or sets customerId
        /// </summary>
        [JsonProperty(PropertyName = "customerId")]
        public int? CustomerId { get; set; }

        /// <summary>
        /// Gets or sets customerName
        /// </summary>
        [JsonProperty(PropertyName = "customerName")]
        public string CustomerName { get; set; }
    }
}
