/*
 * Compares products for equality with null handling: two nulls are equal, a single null is
 * unequal, and otherwise the result and hash code come from Product's own Equals and GetHashCode.
 */
using MapControl;
using System;
using System.Collections.Generic;

namespace ProductCatalog
{
    public class ProductEqualityComparer : IEqualityComparer<Product>
    {

        #region IEqualityComparer<Product> Members

        public bool Equals(Product x, Product y)
        {
            if (x == null && y == null)
                return true;

            if ((x == null && y != null) || (x != null && y == null))
                return false;

            // Both are non-null here, so calling Equals on x cannot hit a null reference.
            return x.Equals(y);
        }

        public int GetHashCode(Product obj)
        {
            return obj.GetHashCode();
        }

        #endregion IEqualityComparer<Product> Members
    }
}
