/*
 * Carries a user's details as a JSON model, adding a flag dictionary and a subscription list to
 * the base user fields. Its four boolean properties are not stored: each is read from the flag
 * dictionary on every access.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class UserDetailsViewModel : UserBaseViewModel
    {
        /// <summary>Initializes a new instance of the UserDetailsViewModel class.</summary>
        public UserDetailsViewModel() { }


        /// <summary>Initializes a new instance of the UserDetailsViewModel class.</summary>
        public UserDetailsViewModel(int? id = default(int?), string eMail = default(string), string fullName = default(string), IDictionary<string, bool?> flags = default(IDictionary<string, bool?>), int? customerId = default(int?), string customerName = default(string), IList<SubscriptionInfo> subscriptionsInfo = default(IList<SubscriptionInfo>))
            : base(id, eMail, fullName, customerId, customerName)
        {
            // The base constructor receives only the identity and customer fields, so these two
            // are assigned here.
            Flags = flags;
            SubscriptionsInfo = subscriptionsInfo;
        }

        /// <summary>Gets or sets the Flags.</summary>
        [JsonProperty(PropertyName = "flags")]
        public IDictionary<string, bool?> Flags { get; set; }

        /// <summary>Gets or sets the SubscriptionsInfo.</summary>
        [JsonProperty(PropertyName = "subscriptionsInfo")]
        public IList<SubscriptionInfo> SubscriptionsInfo { get; set; }

        public bool IsAdmin
        {
            // The key comes from nameof, so renaming this property changes which flag it reads. A
            // null dictionary, a missing key or a null value all give false; for example,
            // {"IsAdmin": null} yields false.
            get { return Flags != null && Flags.ContainsKey(nameof(IsAdmin)) && Flags[nameof(IsAdmin)].GetValueOrDefault(); }
        }

        public bool IsSales
        {
            // Uses the same lookup with the key "IsSales".
            get { return Flags != null && Flags.ContainsKey(nameof(IsSales)) && Flags[nameof(IsSales)].GetValueOrDefault(); }
        }

        public bool IsPreferLowBandwidth
        {
            get { return Flags != null && Flags.ContainsKey(nameof(IsPreferLowBandwidth)) && Flags[nameof(IsPreferLowBandwidth)].GetValueOrDefault(); }
        }

        public bool CanEditUser
        {
            // Uses the same lookup with the key "CanEditUser".
            get { return Flags != null && Flags.ContainsKey(nameof(CanEditUser)) && Flags[nameof(CanEditUser)].GetValueOrDefault(); }
        }

        /// <summary>
        /// No constructor parameter sets this list, so it stays null until assigned.
        /// </summary>
        public IList<CustomerPermissionViewModel> CustomerPermissions { get; set; }
    }
}
