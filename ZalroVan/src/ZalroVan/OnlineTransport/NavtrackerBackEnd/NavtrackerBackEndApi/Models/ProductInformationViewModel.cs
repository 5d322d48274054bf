/*
 * Represents a product at the bottom of a group, type and product tree. The product holds a weak
 * reference to its owning type, reads its type and group codes from that type on demand and caches
 * them. A product key is assembled once from those codes and the product's own code and edition.
 * The copy constructor shares the source's attributes and parent link, then applies attribute
 * values to declared properties.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{

    /// <inheritdoc />
    public class ProductInformationViewModel : ElementWithAdditionalAttributesViewModel
    {
        #region Constructors

        /// <summary>
        /// Sets only code and edition; with no Parent yet, TypeCode and GroupCode read as null
        /// until one is assigned.
        /// </summary>
        public ProductInformationViewModel(string code, DateTime? edition)
        {
            ProductCode = code;
            EditionDate = edition;
        }

        public ProductInformationViewModel(ProductInformationViewModel element) : base()
        {
            ProductCode = element.ProductCode;
            Attributes = element.Attributes;
            Parent = element.Parent;
            EditionDate = element.EditionDate;
            // InitializeProperties matches attribute keys against the public properties declared
            // on the runtime type. For a derived instance such as ProductOnRouteViewModel, that
            // class's own properties are the ones that get filled.
            InitializeProperties();
        }

        #endregion

        #region Properties

        private ProductKeyViewModel _key;

        private string _typeCode;

        private string _groupCode;

        [JsonIgnore]
        public WeakReference<TypeInfoViewModel> Parent { get; set; }

        [JsonIgnore]
        public ProductKeyViewModel Key
        {
            get
            {
                if (_key != null)
                {
                    return _key;
                }

                // The key is cached on first read and keeps whatever codes and edition were
                // available then; a key read before Parent is set keeps null type and group codes.
                _key = new ProductKeyViewModel
                {
                    Edition = EditionDate,
                    ProductCode = ProductCode,
                    ProductTypeCode = TypeCode,
                    ProductGroupCode = GroupCode
                };
                return _key;
            }
        }

        [JsonIgnore]
        public string GroupCode
        {
            get
            {
                // A blank value is looked up again on each read, and a found value is kept even if
                // the parent is later collected.
                if (string.IsNullOrWhiteSpace(_groupCode))
                {
                    var parent = GetTypeInfo();
                    if (parent != null)
                    {
                        _groupCode = parent.GroupCode;
                    }
                }
                return _groupCode;
            }
        }

        [JsonIgnore]
        public string TypeCode
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_typeCode))
                {
                    var parent = GetTypeInfo();
                    if (parent != null)
                    {
                        _typeCode = parent.TypeCode;
                    }
                }
                return _typeCode;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns null when no parent was set or the referenced type has already been collected.
        /// </summary>
        private TypeInfoViewModel GetTypeInfo()
        {
            if (Parent != null && Parent.TryGetTarget(out TypeInfoViewModel parent))
            {
                return parent;
            }

            return null;
        }

        #endregion

        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformationViewModel" /> class.
        /// </summary>
        public ProductInformationViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformationViewModel" /> class.
        /// </summary>
        /// <param name="attributes"> The attributes. </param>
        /// <param name="productCode"> The productCode. </param>
        /// <param name="editionDate"> The editionDate. </param>
        public ProductInformationViewModel(IDictionary<string, object> attributes = default(IDictionary<string, object>), string productCode = default(string), DateTime? editionDate = default(DateTime?)) : base(attributes)
        {
            // Only stores the attributes; they are not applied to properties here.
            ProductCode = productCode;
            EditionDate = editionDate;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the productCode.
        /// </summary>
        /// <value> The productCode. </value>
        [JsonProperty(PropertyName = "productCode")]
        public string ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the editionDate.
        /// </summary>
        /// <value> The editionDate. </value>
        [JsonProperty(PropertyName = "editionDate")]
        public DateTime? EditionDate { get; set; }

        #endregion
    }
}
