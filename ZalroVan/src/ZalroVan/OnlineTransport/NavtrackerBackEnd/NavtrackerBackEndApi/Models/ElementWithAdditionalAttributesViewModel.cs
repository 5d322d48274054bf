using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    using System.Reflection;

    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The element with additional attributes view model.
    /// </summary>
    public class ElementWithAdditionalAttributesViewModel
    {
        #region Constructors regions

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementWithAdditionalAttributesViewModel" /> class.
        /// </summary>
        public ElementWithAdditionalAttributesViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementWithAdditionalAttributesViewModel" /> class.
        /// </summary>
        /// <param name="attributes"> The attributes. </param>
        public ElementWithAdditionalAttributesViewModel(IDictionary<string, object> attributes = default(IDictionary<string, object>))
        {
            Attributes = attributes;
        }

        #endregion

        #region Properties region

        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value> The attributes. </value>
        [JsonProperty(PropertyName = "attributes")]
        public IDictionary<string, object> Attributes { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the attribute value with the given name.
        /// </summary>
        /// <param name="propertyName"> The property name. </param>
        /// <returns> The value, or null if it is missing. </returns>
        public object GetValue(string propertyName)
        {
            // Returns null both when a key is missing and when it maps to null. A null
            // propertyName throws from ContainsKey.
            if (Attributes == null || Attributes.Count < 1 || !Attributes.ContainsKey(propertyName))
            {
                return null;
            }

            return Attributes[propertyName];
        }

        /// <summary>
        /// Copies attribute entries into public properties of the same name that are declared on
        /// the runtime type itself; names must match exactly.
        /// </summary>
        public void InitializeProperties()
        {
            if (Attributes == null || Attributes.Count < 1)
            {
                return;
            }

            // DeclaredOnly skips inherited properties, so only the most derived class's own
            // properties are filled. A property without a setter makes SetValue throw.
            foreach (var propertyInfo in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                var attributeKey = propertyInfo.Name;
                if (Attributes.ContainsKey(attributeKey))
                {
                    if (propertyInfo.PropertyType.IsEnum)
                    {
                        // Enum.ToObject needs an integral value; a null or string attribute throws
                        // here.
                        propertyInfo.SetValue(this, Enum.ToObject(propertyInfo.PropertyType, Attributes[attributeKey]));
                    }
                    else
                    {
                        var value = propertyInfo.PropertyType.GetDefaultValue();
                        // JSON numbers arrive boxed as long, so they are converted. A null value
                        // leaves int at 0 and int? at null.
                        if (propertyInfo.PropertyType == typeof(int?) || propertyInfo.PropertyType == typeof(int))
                        {
                            var attribute = Attributes[attributeKey];
                            if (attribute != null)
                            {
                                value = Convert.ToInt32(attribute);
                            }
                        }
                        else if (Attributes[attributeKey] != null && Attributes[attributeKey].GetType() == typeof(JObject)
                                 && Attributes[attributeKey] is JObject objectValue)
                        {
                            // Nested JSON objects are deserialized to the property's type.
                            value = objectValue.ToObject(propertyInfo.PropertyType);
                        }
                        else
                        {
                            // Any other value is assigned as it stands, so a mismatched type makes
                            // SetValue throw.
                            value = Attributes[attributeKey];
                        }


                        propertyInfo.SetValue(this, value);
                    }
                }
            }
        }

        #endregion
    }

    internal static class TypeExtensions
    {
        public static object GetDefaultValue(this Type t)
        {
            // Value types get their zero value and reference types get null.
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }
    }
}
