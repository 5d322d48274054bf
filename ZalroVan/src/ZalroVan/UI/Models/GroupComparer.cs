/*
 * Compares group view models by GroupCode alone, so hash-based LINQ or set operations treat groups
 * sharing a code as one.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.Collections.Generic;

namespace ZalroVan.UI.Models
{
    class GroupComparer : IEqualityComparer<GroupInfoViewModel>
    {
        public bool Equals(GroupInfoViewModel first, GroupInfoViewModel second)
        {
            // A null on either side, even both, counts as unequal.
            return first != null && second != null && first.GroupCode.Equals(second.GroupCode);
        }

        public int GetHashCode(GroupInfoViewModel obj)
        {
            return obj.GroupCode.GetHashCode();
        }
    }
}
