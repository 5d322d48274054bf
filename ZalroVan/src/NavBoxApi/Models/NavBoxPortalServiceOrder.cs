/*
 * Represents one order for JSON exchange through Newtonsoft.Json, combining who placed it, who
 * approved it, the vessel, the ordered items and the related routes. Each property maps to the
 * JSON key spelled exactly like it. Nested lists hold NavBoxPortalServiceOrderItem and
 * NavBoxPortalServiceRoute objects, which deserialize the same way. The parameterless constructor
 * serves the deserializer, and the second constructor sets any subset of the sixteen fields,
 * leaving the rest null.
 */
namespace NavBoxApi.Models
{ 
	using System;
	using Newtonsoft.Json;
	using System.Collections.Generic;

	public class NavBoxPortalServiceOrder
	{
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceOrder class
        /// </summary>
        public NavBoxPortalServiceOrder()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the NavBoxPortalServiceOrder class
        /// </summary>
        public NavBoxPortalServiceOrder(string approverUserEMail = default(string), int? approverUserId = default(int?), string approverUserName = default(string), DateTime? date = default(DateTime?), int? id = default(int?), IList<NavBoxPortalServiceOrderItem> items = default(IList<NavBoxPortalServiceOrderItem>), DateTime? processedDate = default(DateTime?), bool? rejected = default(bool?), int? routeID = default(int?), IList<NavBoxPortalServiceRoute> routes = default(IList<NavBoxPortalServiceRoute>), int? status = default(int?), string userEMail = default(string), int? userID = default(int?), string userName = default(string), int? vesselID = default(int?), string vesselName = default(string))
        {
            // Arguments are assigned unchanged and nothing ties related fields together, so a
            // Rejected of true can sit beside any Status value.
            ApproverUserEMail = approverUserEMail;
            ApproverUserId = approverUserId;
            ApproverUserName = approverUserName;
            Date = date;
            ID = id;
            // Items and Routes keep the caller's list references rather than copies, and a null
            // argument leaves them null, not empty.
            Items = items;
            ProcessedDate = processedDate;
            Rejected = rejected;
            RouteID = routeID;
            Routes = routes;
            Status = status;
            UserEMail = userEMail;
            UserID = userID;
            UserName = userName;
            VesselID = vesselID;
            VesselName = vesselName;
        }
        
        /// <summary>
        /// The approver fields and the user fields are independent, and nothing stops them from
        /// naming the same person.
        /// </summary>
        [JsonProperty(PropertyName = "ApproverUserEMail")]
        public string ApproverUserEMail { get; set; }

        /// <summary>
        /// The key casing differs here, with "ApproverUserId" but "UserID" and "VesselID", so any
        /// rename must keep these exact spellings.
        /// </summary>
        [JsonProperty(PropertyName = "ApproverUserId")]
        public int? ApproverUserId { get; set; }

        [JsonProperty(PropertyName = "ApproverUserName")]
        public string ApproverUserName { get; set; }

        [JsonProperty(PropertyName = "Date")]
        public DateTime? Date { get; set; }

        [JsonProperty(PropertyName = "ID")]
        public int? ID { get; set; }

        [JsonProperty(PropertyName = "Items")]
        public IList<NavBoxPortalServiceOrderItem> Items { get; set; }

        [JsonProperty(PropertyName = "ProcessedDate")]
        public DateTime? ProcessedDate { get; set; }

        [JsonProperty(PropertyName = "Rejected")]
        public bool? Rejected { get; set; }

        /// <summary>
        /// RouteID and Routes are set separately, and nothing checks that RouteID matches an entry
        /// in Routes.
        /// </summary>
        [JsonProperty(PropertyName = "RouteID")]
        public int? RouteID { get; set; }

        [JsonProperty(PropertyName = "Routes")]
        public IList<NavBoxPortalServiceRoute> Routes { get; set; }

        [JsonProperty(PropertyName = "Status")]
        public int? Status { get; set; }

        [JsonProperty(PropertyName = "UserEMail")]
        public string UserEMail { get; set; }

        [JsonProperty(PropertyName = "UserID")]
        public int? UserID { get; set; }

        [JsonProperty(PropertyName = "UserName")]
        public string UserName { get; set; }

        [JsonProperty(PropertyName = "VesselID")]
        public int? VesselID { get; set; }

        [JsonProperty(PropertyName = "VesselName")]
        public string VesselName { get; set; }

	}
}
