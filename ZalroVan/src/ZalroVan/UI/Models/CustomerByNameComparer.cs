/*
 * Orders fleet customer view models by Name with a case-insensitive ordinal comparison, so the
 * order does not depend on culture.
 */
using System;
using System.Collections.Generic;

namespace ZalroVan.UI.Models
{
    internal class CustomerByNameComparer : IComparer<FleetCustomerViewModel>
    {
        public int Compare(FleetCustomerViewModel x, FleetCustomerViewModel y)
        {
            if (ReferenceEquals(x, y)) return 0;
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
