/*
 * Represents a type node between a group and its products. It links to its group through a weak
 * reference and resolves its group code and catalog name from that group on the first successful
 * read. FixProducts points the products back at this type so their own code lookups can reach it.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using ZalroVan.Auxiliary;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <inheritdoc />
    public class TypeInfoViewModel : ElementWithAdditionalAttributesViewModel
    {
        #region Constructors

        public TypeInfoViewModel(string code)
        {
            TypeCode = code;
        }

        /// <summary>
        /// Products is the source's list itself, so FixProducts repoints those same product objects
        /// to this new instance. After that, the source's products resolve their codes through the
        /// copy.
        /// </summary>
        public TypeInfoViewModel(TypeInfoViewModel element) : base()
        {
            TypeCode = element.TypeCode;
            Products = element.Products;
            FixProducts();
            Attributes = element.Attributes;
            Parent = element.Parent;
            InitializeProperties();
        }

        #endregion

        #region Properties

        private string _groupCode;

        private string _name;

        [JsonIgnore]
        public WeakReference<GroupInfoViewModel> Parent { get; set; }

        [JsonIgnore]
        public string GroupCode
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_groupCode) && Parent != null && Parent.TryGetTarget(out GroupInfoViewModel parent))
                {
                    _groupCode = parent.GroupCode;
                }
                return _groupCode;
            }
        }

        [JsonIgnore]
        public string Name
        {
            get
            {
                // The name is requested from CatalogHelper using the parent's group code rather
                // than the cached GroupCode; a blank result is retried on later reads.
                if (string.IsNullOrWhiteSpace(_name) && Parent != null && Parent.TryGetTarget(out GroupInfoViewModel parent))
                {
                    _name = CatalogHelper.GetTypeNameByCode(parent.GroupCode, TypeCode);
                }
                return _name;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Products get a weak back-link, so they do not keep this type alive on their own. Once
        /// this type has been collected, a product sees null codes unless it had already cached
        /// them.
        /// </summary>
        public void FixProducts()
        {
            if (Products == null)
            {
                return;
            }

            foreach (var product in Products)
            {
                product.Parent = new WeakReference<TypeInfoViewModel>(this);
            }
        }

        #endregion

        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeInfoViewModel" /> class.
        /// </summary>
        public TypeInfoViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeInfoViewModel" /> class.
        /// </summary>
        /// <param name="attributes"> The attributes. </param>
        /// <param name="typeCode"> The typeCode. </param>
        /// <param name="products"> The products. </param>
        public TypeInfoViewModel(IDictionary<string, object> attributes = default(IDictionary<string, object>), string typeCode = default(string), IList<ProductInformationViewModel> products = default(IList<ProductInformationViewModel>)) : base(attributes)
        {
            // FixProducts is not called here, so the products' Parent links stay as they were
            // until it is.
            TypeCode = typeCode;
            Products = products;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the typeCode.
        /// </summary>
        /// <value> The typeCode. </value>
        [JsonProperty(PropertyName = "typeCode")]
        public string TypeCode { get; set; }

        /// <summary>
        /// Gets or sets the products.
        /// </summary>
        /// <value> The products. </value>
        [JsonProperty(PropertyName = "products")]
        public IList<ProductInformationViewModel> Products { get; set; }

        #endregion
    }
}
