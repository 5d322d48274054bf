using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using ZalroVan.Auxiliary;
using ZalroVan.BL;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// The group info view model.
    /// </summary>
    public class GroupInfoViewModel : ElementWithAdditionalAttributesViewModel
    {
        #region Constructors

        /// <summary>
        /// Builds a group from its code alone; Types and Attributes stay null.
        /// </summary>
        public GroupInfoViewModel(string code)
        {
            GroupCode = code;
        }
        
        /// <summary>
        /// The element must not be null. Its Types list is shared rather than copied, so FixTypes
        /// repoints the children's Parent at this new group.
        /// </summary>
        public GroupInfoViewModel(GroupInfoViewModel element) : base()
        {
            GroupCode = element.GroupCode;
            Types = element.Types;
            // Runs before InitializeProperties so that types can already reach this group through
            // Parent.
            FixTypes();
            Attributes = element.Attributes;
            // Must follow the Attributes assignment, since it reads Attributes.
            InitializeProperties();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Looked up once and cached; a blank lookup result is retried on the next read.
        /// </summary>
        [JsonIgnore]
        public string Name
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_name))
                {
                    _name = CatalogHelper.GetGroupNameByCode(GroupCode);
                }
                return _name;
            }
        }

        private string _name;

        #endregion

        #region Methods

        /// <summary>
        /// Links each type back to this group through a weak reference and then links that type's
        /// products, so a child does not keep its group alive.
        /// </summary>
        public void FixTypes()
        {
            if (Types == null)
            {
                return;
            }

            foreach (var type in Types)
            {
                type.Parent = new WeakReference<GroupInfoViewModel>(this);
                type.FixProducts();
            }
        }

        #endregion

        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupInfoViewModel" /> class.
        /// </summary>
        public GroupInfoViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupInfoViewModel" /> class.
        /// </summary>
        /// <param name="attributes"> The attributes. </param>
        /// <param name="groupCode"> The groupCode. </param>
        /// <param name="types"> The types. </param>
        public GroupInfoViewModel(IDictionary<string, object> attributes = default(IDictionary<string, object>), string groupCode = default(string), IList<TypeInfoViewModel> types = default(IList<TypeInfoViewModel>)) : base(attributes)
        {
            GroupCode = groupCode;
            Types = types;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the groupCode.
        /// </summary>
        /// <value> The groupCode. </value>
        [JsonProperty(PropertyName = "groupCode")]
        public string GroupCode { get; set; }

        /// <summary>
        /// Gets or sets the types.
        /// </summary>
        /// <value> The types. </value>
        [JsonProperty(PropertyName = "types")]
        public IList<TypeInfoViewModel> Types { get; set; }

        #endregion
    }
}
