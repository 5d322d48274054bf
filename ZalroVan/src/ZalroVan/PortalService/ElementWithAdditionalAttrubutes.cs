namespace ZalroVan.PortalService {
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Base of the portal's group, type and product elements. The service sends extra values in
    /// Attrubutes (the service's spelling), keyed by the name of the client-side property that
    /// holds them; InitializeProperties copies them into those properties.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ElementWithAdditionalAttrubutes", Namespace="http://schemas.datacontract.org/2004/07/NavService")]
    [System.SerializableAttribute()]
    public partial class ElementWithAdditionalAttrubutes : object, System.ComponentModel.INotifyPropertyChanged {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dictionary<string, object> Attrubutes { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public object DummyObject { get; set; }

        /// <summary>
        /// Copies each attribute into the public property of the same name that the runtime type
        /// itself declares (inherited properties are left alone). Enum properties take the value
        /// through Enum.ToObject, so an enum or its integer both work; any other value is set as
        /// it stands.
        /// </summary>
        public void InitializeProperties() {
            if (Attrubutes == null || Attrubutes.Count < 1) {
                return;
            }

            foreach (var propertyInfo in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
                object value;
                if (!Attrubutes.TryGetValue(propertyInfo.Name, out value)) {
                    continue;
                }

                propertyInfo.SetValue(this, propertyInfo.PropertyType.IsEnum && value != null ? Enum.ToObject(propertyInfo.PropertyType, value) : value);
            }
        }

        [field: System.NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
