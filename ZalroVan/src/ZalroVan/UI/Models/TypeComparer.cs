/*
 * Compares type view models by TypeCode alone, so hash-based LINQ or set operations treat types
 * sharing a code as one.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.Collections.Generic;

namespace ZalroVan.UI.Models
{
    class TypeComparer : IEqualityComparer<TypeInfoViewModel>
    {
        public bool Equals(TypeInfoViewModel first, TypeInfoViewModel second)
        {
            // A null on either side, even both, counts as unequal.
            return first != null && second != null && first.TypeCode.Equals(second.TypeCode);
        }

        public int GetHashCode(TypeInfoViewModel obj)
        {
            return obj.TypeCode.GetHashCode();
        }
    }
}
