/*
 * Lists the concrete classes, from the same assembly as the given type, that inherit from it
 * directly or indirectly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZalroVan.Auxiliary
{
    internal static class TypeExtensions
    {
        public static IEnumerable<Type> GetDerivedClasses(this Type type)
        {
            var assembly = Assembly.GetAssembly(type);
            // The query is lazy, so GetTypes errors and filtering happen when the caller
            // enumerates.
            return assembly != null ? assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(type)) : null;
        }
    }
}
