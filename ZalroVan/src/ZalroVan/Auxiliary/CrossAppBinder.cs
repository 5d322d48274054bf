/*
 * Resolves serialized type names against the executing assembly, whatever assembly name the stream
 * records.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace ZalroVan.Auxiliary
{
    internal sealed class CrossAppBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The assemblyName argument is ignored, and typeName is qualified with this assembly's
            // full name, so a type missing here resolves to null.
            return Type.GetType(string.Format("{0}, {1}", typeName, Assembly.GetExecutingAssembly().FullName));
        }
    }
}
