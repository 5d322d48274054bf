/*
 * Builds a tree of customer permissions that follows the customer parent/child hierarchy, then
 * pushes granted flags down it. ConstructTree first maps each customer id to its parent id. It
 * then inserts every permission under a sentinel root. InsertToTree uses IsDescendant on that map
 * to place each node below its nearest ancestor already in the tree, re-parenting existing nodes
 * when needed. After all permissions are inserted, PropagateCustomerPermissionsToSubitems walks
 * the finished tree from the root's children downwards.
 */
using System.Collections.Generic;
using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL
{
    public class CustomersTree
    {
        /// <summary>
        /// Parent id meaning "no parent". Ids and parent ids missing from the view models also
        /// become 0 through GetValueOrDefault, so they end an ancestor walk.
        /// </summary>
        private const int NullParentId = 0;
        /// <summary>
        /// Sentinel root with a null permission that every top-level node hangs under. Propagation
        /// starts at its children, so this null permission is never read.
        /// </summary>
        private readonly TreeNode _rootNode = new TreeNode(null);

        private CustomersTree()
        {
        }

        public TreeNode RootNode
        {
            get { return _rootNode; }
        }

        /// <summary>
        /// Every permission is inserted before any propagation runs, so flags flow down the
        /// complete hierarchy rather than a partly built one.
        /// </summary>
        public static CustomersTree ConstructTree(List<CustomerViewModel> customers,
            CustomerPermissionViewModel[] customerPermissions)
        {
            var childParentDictionary = ConstructChildParentDictionary(customers);

            var customersTree = new CustomersTree();
            foreach (var customerPermission in customerPermissions)
                InsertToTree(customersTree._rootNode, customerPermission, childParentDictionary);

            if ((customersTree.RootNode != null) && (customersTree.RootNode.Children != null))
            {
                foreach (var rootNodeChildren in customersTree.RootNode.Children)
                    PropagateCustomerPermissionsToSubitems(rootNodeChildren);
            }

            return customersTree;
        }

        /// <summary>
        /// A repeated customer id keeps the last customer's parent, because the indexer assignment
        /// overwrites the earlier entry.
        /// </summary>
        private static Dictionary<int, int> ConstructChildParentDictionary(IEnumerable<CustomerViewModel> customers)
        {
            var childParentDictionary = new Dictionary<int, int>();
            foreach (var customerPermission in customers)
                childParentDictionary[customerPermission.Id.GetValueOrDefault()] =
                    customerPermission.ParentId.GetValueOrDefault();
            return childParentDictionary;
        }

        /// <summary>
        /// Walks up the parent chain of descendantId and returns true when id is found on it. For
        /// example, with 3→2, 2→1 and 1→0, IsDescendant(1, 3) checks parent 2, then recurses to (1,
        /// 2), whose parent is 1, giving true. An unknown id or a parent of 0 gives false, and
        /// IsDescendant(x, x) is false.
        /// </summary>
        private static bool IsDescendant(int id, int descendantId, Dictionary<int, int> childParentDictionary)
        {
            int initialDescendantParentId;
            if (!childParentDictionary.TryGetValue(descendantId, out initialDescendantParentId))
                return false;

            if (initialDescendantParentId == NullParentId)
                return false;

            if (id == initialDescendantParentId)
                return true;

            return IsDescendant(id, initialDescendantParentId, childParentDictionary);
        }

        private static void InsertToTree(TreeNode parentNode, CustomerPermissionViewModel customerPermission,
            Dictionary<int, int> childParentDictionary)
        {
            // First tries to push the new node below an existing child that is its ancestor. Only
            // the first matching child is followed, one level per recursive call.
            foreach (var childNode in parentNode.Children)
            {
                if (
                    IsDescendant(childNode.CustomerPermission.CustomerId.GetValueOrDefault(),
                        customerPermission.CustomerId.GetValueOrDefault(),
                        childParentDictionary))
                {
                    InsertToTree(childNode, customerPermission, childParentDictionary);
                    return;
                }
            }

            // No child here is an ancestor, so the new node belongs at this level, and any
            // existing children that are its descendants move under it. For example, with children
            // 3 and 5 and new customer 2 being the parent of 3, node 3 moves under the new node 2
            // and node 5 stays.
            var descendantsNodes =
                parentNode.Children.Where(
                        childNode =>
                            IsDescendant(customerPermission.CustomerId.GetValueOrDefault(),
                                childNode.CustomerPermission.CustomerId.GetValueOrDefault(), childParentDictionary))
                    .ToList();
            if (descendantsNodes.Count > 0)
            {
                var customerPermissionTreeNode = new TreeNode(customerPermission);
                foreach (var descendantNode in descendantsNodes)
                    parentNode.Children.Remove(descendantNode);
                customerPermissionTreeNode.Children.AddRange(descendantsNodes);
                parentNode.Children.Add(customerPermissionTreeNode);
            }
            else
            {
                parentNode.Children.Add(new TreeNode(customerPermission));
            }
        }

        /// <summary>
        /// Each flag that is true on a node is set true on that node's own vessel permissions and
        /// on its direct children. Flags are only ever set true, never cleared. Children are
        /// updated before the recursion below, so a flag granted on a grandparent reaches every
        /// deeper level.
        /// </summary>
        private static void PropagateCustomerPermissionsToSubitems(TreeNode treeNode)
        {
            var parentCanAccess = treeNode.CustomerPermission.CanAccess;
            var parentCanApproveSsa = treeNode.CustomerPermission.CanApproveSSA;
            var parentCanEditOpArea = treeNode.CustomerPermission.CanEditOpArea;
            var parentCanEditSsa = treeNode.CustomerPermission.CanEditSSA;
            var parentCanViewFinanceInfo = treeNode.CustomerPermission.CanViewFinanceInfo;
            if ((parentCanAccess || parentCanApproveSsa || parentCanEditOpArea || parentCanEditSsa ||
                 parentCanViewFinanceInfo) &&
                (treeNode.CustomerPermission.VesselPermissions != null))
            {
                foreach (var vesselPermission in treeNode.CustomerPermission.VesselPermissions)
                {
                    if (parentCanAccess)
                        vesselPermission.CanAccess = true;

                    if (parentCanApproveSsa)
                        vesselPermission.CanApproveSSA = true;

                    if (parentCanEditOpArea)
                        vesselPermission.CanEditOpArea = true;

                    if (parentCanEditSsa)
                        vesselPermission.CanEditSSA = true;

                    if (parentCanViewFinanceInfo)
                        vesselPermission.CanViewFinanceInfo = true;
                }
            }

            if ((parentCanAccess || parentCanApproveSsa || parentCanEditOpArea || parentCanEditSsa ||
                 parentCanViewFinanceInfo) ||
                (treeNode.Children != null))
            {
                foreach (var customerPermission in treeNode.Children)
                {
                    if (parentCanAccess)
                        customerPermission.CustomerPermission.CanAccess = true;

                    if (parentCanApproveSsa)
                        customerPermission.CustomerPermission.CanApproveSSA = true;

                    if (parentCanEditOpArea)
                        customerPermission.CustomerPermission.CanEditOpArea = true;

                    if (parentCanEditSsa)
                        customerPermission.CustomerPermission.CanEditSSA = true;

                    if (parentCanViewFinanceInfo)
                        customerPermission.CustomerPermission.CanViewFinanceInfo = true;
                }
            }

            if (treeNode.Children != null)
            {
                foreach (var treeNodeChild in treeNode.Children)
                    PropagateCustomerPermissionsToSubitems(treeNodeChild);
            }
        }

        /// <summary>
        /// Holds one permission, which is null only for the root, and a child list that
        /// InsertToTree edits in place.
        /// </summary>
        public class TreeNode
        {
            public TreeNode(CustomerPermissionViewModel customerPermission)
            {
                Children = new List<TreeNode>();
                CustomerPermission = customerPermission;
            }

            public CustomerPermissionViewModel CustomerPermission { get; }

            public List<TreeNode> Children { get; }
        }
    }
}
