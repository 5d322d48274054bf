/*
 * Wraps backend group view models as selectable visual items and bundles them into a named
 * container that keeps the typed list beside the base class's generic list.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.Collections.Generic;
using System.Linq;

namespace ZalroVan.UI.Models
{
    class ProductGroupsForSelectionContainer : GroupVisualState
    {
        /// <summary>
        /// A null list reaches both the base and the property as null; otherwise the base gets a
        /// new list holding the same item objects.
        /// </summary>
        public ProductGroupsForSelectionContainer(string name, List<ProductGroupForSelection> groupsForSelection) 
            : base(name, groupsForSelection?.Cast<TypeVisualState>().ToList())
        {
            ProductGroupsForSelection = groupsForSelection;
        }

        public List<ProductGroupForSelection> ProductGroupsForSelection { get; private set; }
    }

    class ProductGroupForSelection : TypeVisualState
    {
        /// <summary>
        /// A null groupInfo gives a null display name rather than throwing.
        /// </summary>
        public ProductGroupForSelection(GroupInfoViewModel groupInfo ) : base( groupInfo?.Name )
        {
            GroupInfo = groupInfo;
        }

        public GroupInfoViewModel GroupInfo { get; private set; }
    }
}
