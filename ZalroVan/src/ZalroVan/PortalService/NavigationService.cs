namespace ZalroVan.PortalService {
    using System.Runtime.Serialization;
    using System;
    using ZalroVan.Auxiliary;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    [System.SerializableAttribute()]
    public class GroupInfo : ZalroVan.PortalService.ElementWithAdditionalAttrubutes {
        
        private string _name;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalroVan.PortalService.TypeInfo[] TypesField;
        
        public GroupInfo(string code) {
            this.Code = code;
        }

        public GroupInfo(GroupInfo element) {
            this.Code = element.Code;
            this.Types = element.Types;
            FixTypes();
            this.Attrubutes = element.Attrubutes;
            this.DummyObject = element.DummyObject;
            base.InitializeProperties();
        }

        public string Name {
            get {
                if (string.IsNullOrWhiteSpace(_name)) {
                    _name = CatalogHelper.GetGroupNameByCode(Code);
                }
                return _name;
            }
        }

        public void FixTypes() {
            if (Types == null) {
                return;
            }

            foreach (var type in Types) {
                type.Parent = new WeakReference<GroupInfo>(this);
                type.FixProducts();
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.TypeInfo[] Types {
            get {
                return this.TypesField;
            }
            set {
                if ((object.ReferenceEquals(this.TypesField, value) != true)) {
                    this.TypesField = value;
                    this.RaisePropertyChanged("Types");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TypeInfo", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    [System.SerializableAttribute()]
    public class TypeInfo : ZalroVan.PortalService.ElementWithAdditionalAttrubutes {

        private string _groupCode;
        private string _name;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalroVan.PortalService.ProductInformation[] ProductsField;

        public TypeInfo(string code) {
            this.Code = code;
        }

        public TypeInfo(TypeInfo element) {
            this.Code = element.Code;
            this.Products = element.Products;
            FixProducts();
            this.Attrubutes = element.Attrubutes;
            this.DummyObject = element.DummyObject;
            this.Parent = element.Parent;
            base.InitializeProperties();
        }

        public WeakReference<GroupInfo> Parent { get; set; }

        public string GroupCode {
            get {
                GroupInfo group;
                if (string.IsNullOrWhiteSpace(_groupCode) && Parent != null && Parent.TryGetTarget(out group)) {
                    _groupCode = group.Code;
                }
                return _groupCode;

            }
        }

        public string Name {
            get {
                GroupInfo group;
                if (string.IsNullOrWhiteSpace(_name) && Parent != null && Parent.TryGetTarget(out group)) {
                    _name = CatalogHelper.GetTypeNameByCode(group.Code, Code);
                }
                return _name;
            }
        }

        public void FixProducts() {
            if (Products == null) {
                return;
            }

            foreach (var product in Products) {
                product.Parent = new WeakReference<TypeInfo>(this);
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalroVan.PortalService.ProductInformation[] Products {
            get {
                return this.ProductsField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductsField, value) != true)) {
                    this.ProductsField = value;
                    this.RaisePropertyChanged("Products");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductInformation", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    [System.SerializableAttribute()]
    public class ProductInformation : ZalroVan.PortalService.ElementWithAdditionalAttrubutes {

        private PortalService.ProductKey _key;
        private string _typeCode;
        private string _groupCode;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> EditionField;

        public ProductInformation(string code, DateTime? edition) {
            Code = code;
            Edition = edition;
        }

        public ProductInformation(ProductInformation element) {
            Code = element.Code;
            Attrubutes = element.Attrubutes;
            DummyObject = element.DummyObject;
            Parent = element.Parent;
            Edition = element.Edition;
            InitializeProperties();
        }

        public WeakReference<TypeInfo> Parent { get; set; }

        public PortalService.ProductKey Key {
            get {
                if (_key != null) {
                    return _key;
                }
                _key = new ProductKey {Edition = Edition, ProductCode = Code, ProductTypeCode = TypeCode, ProductGroupCode = GroupCode};
                return _key;

            }
        }

        public string GroupCode {
            get {
                if (string.IsNullOrWhiteSpace(_groupCode)) {
                    var typeInfo = GetTypeInfo();
                    if (typeInfo != null) {
                        _groupCode = typeInfo.GroupCode;
                    }
                }
                return _groupCode;
            }
        }

        public string TypeCode {
            get {
                if (string.IsNullOrWhiteSpace(_typeCode)) {
                    var typeInfo = GetTypeInfo();
                    if (typeInfo != null) {
                        _typeCode = typeInfo.Code;
                    }
                }
                return _typeCode;
            }
        }

        private TypeInfo GetTypeInfo() {
            TypeInfo typeInfo;
            return Parent != null && Parent.TryGetTarget(out typeInfo) ? typeInfo : null;
            
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Edition {
            get {
                return this.EditionField;
            }
            set {
                if ((this.EditionField.Equals(value) != true)) {
                    this.EditionField = value;
                    this.RaisePropertyChanged("Edition");
                }
            }
        }
    }
}
