/*
 * Models one customer node in a permissions tree that holds child customer nodes and vessel nodes,
 * and shows each permission as a three-state value. Each getter returns the node's own flag from
 * CustomerPermission when the node is a leaf or the flag is set. Otherwise it folds the matching
 * values of the sub-items into false or null. Each setter pushes a definite value down to the
 * sub-items, stores the node's own flag and raises a change notification. AddPropertyChange
 * carries changes back up: a change in a sub-item clears the node's flag when the sub-items
 * disagree, and the change is re-raised on the node.
 */
using System.Collections.Generic;
using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The constructor builds a node with empty lists, which are filled afterwards through the
    /// public Children and VesselElements fields; AddPropertyChange must run after that, since it
    /// subscribes only to the items present when it is called.
    /// </summary>
    internal class CustomerPermissionsViewModel : PermissionsViewModelBase
    {
        /// <summary>
        /// The level goes to the base class unchanged; isAddEmptyChildren only decides whether
        /// SubItems lists child customers that have no vessels anywhere below them.
        /// </summary>
        public CustomerPermissionsViewModel(CustomerPermissionViewModel customerPermission, int level, bool isAddEmptyChildren) : base(level)
        {
            Children = new List<CustomerPermissionsViewModel>();
            VesselElements = new List<VesselPermissionsViewModel>();
            CustomerPermission = customerPermission;
            _isAddEmptyChildren = isAddEmptyChildren;
        }

        public int Id
        {
            // A permission without a CustomerId yields 0, so several such nodes share the same Id.
            get { return CustomerPermission.CustomerId ?? default(int); }
        }

        public override string Name
        {
            get { return CustomerPermission.CustomerName; }
        }

        /// <summary>
        /// Public fields, so replacing either list raises no notification and nothing subscribes to
        /// the new items until AddPropertyChange runs again.
        /// </summary>
        public List<CustomerPermissionsViewModel> Children;
        public List<VesselPermissionsViewModel> VesselElements;

        public List<object> SubItems
        {
            // Builds a new list on every read, with child customers first and vessels after them;
            // with _isAddEmptyChildren false, a child is kept only when HasVessels finds a vessel
            // somewhere below it, which hides branches that contain only customers.
            get
            {
                var subItems = new List<object>();
                var customerChildren = Children;

                if (_isAddEmptyChildren)
                {
                    subItems.AddRange(customerChildren);
                }
                else
                {
                    foreach (var child in customerChildren)
                    {
                        if (child.HasVessels)
                            subItems.Add(child);
                    }
                   
                }

                // Vessels are appended whatever _isAddEmptyChildren holds.
                subItems.AddRange(VesselElements);

                return subItems;
            }
        }

        public bool HasVessels
        {
            // Recursive over the whole subtree: a node with no vessels of its own still counts
            // when any descendant customer has one.
            get { return VesselElements.Count > 0 || Children.Any(c => c.HasVessels); }
        }

        /// <summary>
        /// Three states: true when this customer has its own access flag, false when neither it nor
        /// any sub-item has access, and null when the sub-items are mixed or all permitted while
        /// the customer's own flag is not set.
        /// </summary>
        public bool? IsViewPermitted
        {
            get
            {
                if (CustomerPermission == null) return false;

                // A node counts as a leaf when it has no child customers and the backing model
                // lists no vessel permissions, and it then shows its own flag as plain true or
                // false; the test reads CustomerPermission.VesselPermissions, not VesselElements.
                if (Children.Count == 0 && (CustomerPermission.VesselPermissions == null ||
                                            CustomerPermission.VesselPermissions.Count == 0))
                    return CustomerPermission.CanAccess;

                // An own grant wins over the sub-items, so a customer with CanAccess true shows
                // true even when some vessels below it are not permitted.
                if (CustomerPermission.CanAccess) return true;

                var value = IsSubitemsViewPermitted(this);
                // The || binds before the conditional, so this is (value == null || value.Value) ?
                // null : false. Example with the own flag false: children [true, true] give null,
                // [false, false] give false, [true, false] give null. A node that has vessel
                // permissions in the model but empty Children and VesselElements folds over
                // nothing, gets true and so shows null.
                return value == null || value.Value ? default(bool?) : false;
            }
            set
            {
                // A null assignment clears the own flag, but because the loops below run only for
                // a definite value, it leaves the sub-items as they were.
                var permitted = value ?? false;
                if (value.HasValue)
                {
                    // The cascade runs before the own flag is stored. Each sub-item raises a
                    // change during the cascade, and while the sub-items are still mixed the
                    // handlers from AddPropertyChange may clear CanAccess. Writing CanAccess
                    // afterwards keeps the assigned value.
                    foreach (var ve in VesselElements)
                    {
                        ve.IsViewPermitted = permitted;
                    }
                    foreach (var ce in Children)
                    {
                        ce.IsViewPermitted = permitted;
                    }
                }

                // Without a backing model, only the cascade and the notification happen, and the
                // related permissions are not adjusted.
                if (CustomerPermission != null)
                {
                    CustomerPermission.CanAccess = permitted;
                    // Losing view access removes every other permission on this node; each of
                    // those setters receives false and so also cascades false through the
                    // sub-items.
                    if (!permitted)
                    {
                        IsViewFinanceInfoPermitted = false;
                        IsOperationAreaEditPermitted = false;
                        IsSsaEditPermitted = false;
                        IsApproveSsaPermited = false;
                        IsUserManagementPermitted = false;
                    }
                }

                // The literal name must match the strings checked in AddPropertyChange, so
                // renaming a property means changing both places.
                RaisePropertyChanged("IsViewPermitted");
            }
        }

        /// <summary>
        /// Same three-state rule as IsViewPermitted, applied to CanViewFinanceInfo.
        /// </summary>
        public bool? IsViewFinanceInfoPermitted
        {
            get
            {
                if (CustomerPermission == null) return false;

                if (Children.Count == 0 && (CustomerPermission.VesselPermissions == null ||
                                            CustomerPermission.VesselPermissions.Count == 0))
                    return CustomerPermission.CanViewFinanceInfo;

                if (CustomerPermission.CanViewFinanceInfo) return true;

                var value = IsSubitemsViewFinanceInfoPermitted(this);
                // Example with own CanViewFinanceInfo false: vessels [false, false] give false,
                // and setting one of them to true turns the result into null.
                return value == null || value.Value ? default(bool?) : false;
            }
            set
            {
                var permitted = value ?? false;
                if (value.HasValue)
                {
                    foreach (var ve in VesselElements)
                    {
                        ve.IsViewFinanceInfoPermitted = permitted;
                    }
                    foreach (var ce in Children)
                    {
                        ce.IsViewFinanceInfoPermitted = permitted;
                    }
                }

                if (CustomerPermission != null)
                {
                    CustomerPermission.CanViewFinanceInfo = permitted;
                    // Granting finance viewing also grants viewing through the IsViewPermitted
                    // setter, which cascades true to every sub-item; revoking finance viewing
                    // leaves view access alone.
                    if (permitted)
                    {
                        IsViewPermitted = true;
                    }
                }

                RaisePropertyChanged("IsViewFinanceInfoPermitted");
            }
        }

        /// <summary>
        /// Same three-state rule, applied to CanEditOpArea.
        /// </summary>
        public bool? IsOperationAreaEditPermitted
        {
            get
            {
                if (CustomerPermission == null) return false;

                if (Children.Count == 0 && (CustomerPermission.VesselPermissions == null ||
                                            CustomerPermission.VesselPermissions.Count == 0))
                    return CustomerPermission.CanEditOpArea;

                if (CustomerPermission.CanEditOpArea) return true;

                var value = IsSubitemsOperationAreaEditPermitted(this);
                return value == null || value.Value ? default(bool?) : false;
            }
            set
            {
                var permitted = value ?? false;
                if (value.HasValue)
                {
                    foreach (var ve in VesselElements)
                    {
                        ve.IsOperationAreaEditPermitted = permitted;
                    }
                    foreach (var ce in Children)
                    {
                        ce.IsOperationAreaEditPermitted = permitted;
                    }
                }

                if (CustomerPermission != null)
                {
                    CustomerPermission.CanEditOpArea = permitted;
                    // Granting implies viewing. Revoking passes the original value on to
                    // IsSsaEditPermitted: false clears SSA editing here and below, while null
                    // clears only this node's CanEditSSA.
                    if (permitted)
                    {
                        IsViewPermitted = true;
                    }
                    else
                    {
                        IsSsaEditPermitted = value;
                    }
                }

                RaisePropertyChanged("IsOperationAreaEditPermitted");
            }
        }

        public bool? IsSsaEditPermitted
        {
            get
            {
                if (CustomerPermission == null) return false;

                if (Children.Count == 0 && (CustomerPermission.VesselPermissions == null ||
                                            CustomerPermission.VesselPermissions.Count == 0))
                    return CustomerPermission.CanEditSSA;

                if (CustomerPermission.CanEditSSA) return true;

                var value = IsSubitemsSsaEditPermitted(this);
                return value == null || value.Value ? default(bool?) : false;
            }
            set
            {
                var permitted = value ?? false;
                if (value.HasValue)
                {
                    foreach (var ve in VesselElements)
                    {
                        ve.IsSsaEditPermitted = permitted;
                    }
                    foreach (var ce in Children)
                    {
                        ce.IsSsaEditPermitted = permitted;
                    }
                }

                if (CustomerPermission != null)
                {
                    CustomerPermission.CanEditSSA = permitted;
                    // SSA editing also grants viewing and operation-area editing, and each of
                    // these cascades true to the sub-items; revoking operation-area editing clears
                    // SSA editing in the other direction.
                    if (permitted)
                    {
                        IsViewPermitted = true;
                        IsOperationAreaEditPermitted = true;
                    }
                }

                RaisePropertyChanged("IsSsaEditPermitted");
            }
        }

        /// <summary>
        /// Same three-state rule, applied to CanApproveSSA; granting it sets viewing, and revoking
        /// it changes no other permission.
        /// </summary>
        public bool? IsApproveSsaPermited
        {
            get
            {
                if (CustomerPermission == null) return false;

                if (Children.Count == 0 && (CustomerPermission.VesselPermissions == null ||
                                            CustomerPermission.VesselPermissions.Count == 0))
                    return CustomerPermission.CanApproveSSA;

                if (CustomerPermission.CanApproveSSA) return true;

                var value = IsSubitemsApproveSsaPermitted(this);
                return value == null || value.Value ? default(bool?) : false;
            }
            set
            {
                var permitted = value ?? false;
                if (value.HasValue)
                {
                    foreach (var ve in VesselElements)
                    {
                        ve.IsApproveSsaPermited = permitted;
                    }
                    foreach (var ce in Children)
                    {
                        ce.IsApproveSsaPermited = permitted;
                    }
                }

                if (CustomerPermission != null)
                {
                    CustomerPermission.CanApproveSSA = permitted;
                    if (permitted)
                    {
                        IsViewPermitted = true;
                    }
                }

                RaisePropertyChanged("IsApproveSsaPermited");
            }
        }

        /// <summary>
        /// Same shape as the other permissions, except that only child customers are consulted:
        /// vessels take no part in user management, in the fold or in the cascade.
        /// </summary>
        public bool? IsUserManagementPermitted
        {
            get
            {
                if (Children.Count == 0 && (CustomerPermission.VesselPermissions == null ||
                                            CustomerPermission.VesselPermissions.Count == 0))
                    return CustomerPermission.CanEditUsers;

                if (CustomerPermission.CanEditUsers) return true;

                bool isAnyChild;
                var value = IsSubitemsUserManagementPermitted(this, out isAnyChild);
                // This point is reached only when the own flag is false. With no child customers
                // the fold runs over nothing and returns true, so isAnyChild sends such a node
                // back to its own flag, which gives false instead of null; with children the usual
                // rule applies.
                return isAnyChild ? (value == null || value.Value ? default(bool?) : false) : CustomerPermission.CanEditUsers;
            }
            set
            {
                var permitted = value ?? false;
                if (value.HasValue)
                {
                    // Cascades to child customers only; VesselElements are left untouched.
                    foreach (var ce in Children)
                    {
                        ce.IsUserManagementPermitted = permitted;
                    }
                }

                CustomerPermission.CanEditUsers = permitted;
                if (permitted)
                {
                    IsViewPermitted = true;
                }
                RaisePropertyChanged("IsUserManagementPermitted");
            }
        }

        /// <summary>
        /// Subscribes this node to PropertyChanged on every current child customer and vessel. Call
        /// it once per node after its lists are filled: each call adds another set of handlers, and
        /// items added later are not watched.
        /// </summary>
        public void AddPropertyChange()
        {
            foreach (var ce in Children)
            {
                ce.PropertyChanged += (sender, args) =>
                {
                    // Reflection drops any notification whose name is not a public property of the
                    // sender's type, and the property list is fetched again on every notification.
                    if (typeof(CustomerPermissionsViewModel).GetProperties().Any(p => p.Name == args.PropertyName))
                    {
                        if ("IsViewPermitted" == args.PropertyName)
                        {
                            var value = IsSubitemsViewPermitted(this);
                            // The node's own flag is cleared as soon as the children are not all
                            // granted and is never set to true here. Granting a permission on
                            // every child one at a time therefore leaves the parent's getter at
                            // null, not true.
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanAccess = false;
                            }
                        }
                        else if ("IsViewFinanceInfoPermitted" == args.PropertyName)
                        {
                            var value = IsSubitemsViewFinanceInfoPermitted(this);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanViewFinanceInfo = false;
                            }
                        }
                        else if ("IsOperationAreaEditPermitted" == args.PropertyName)
                        {
                            var value = IsSubitemsOperationAreaEditPermitted(this);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanEditOpArea = false;
                            }
                        }
                        else if ("IsSsaEditPermitted" == args.PropertyName)
                        {
                            var value = IsSubitemsSsaEditPermitted(this);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanEditSSA = false;
                            }
                        }
                        else if ("IsApproveSsaPermited" == args.PropertyName)
                        {
                            var value = IsSubitemsApproveSsaPermitted(this);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanApproveSSA = false;
                            }
                        }
                        else if ("IsUserManagementPermitted" == args.PropertyName)
                        {
                            bool isAnyChild;
                            var value = IsSubitemsUserManagementPermitted(this, out isAnyChild);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanEditUsers = false;
                            }
                        }

                        // Re-raising the same name on this node lets a change climb the tree: the
                        // parent's handler sees it, folds its own sub-items again and re-raises in
                        // turn.
                        RaisePropertyChanged(args.PropertyName);
                    }
                };
            }
            // Same handling for vessels, but with no user-management branch, matching
            // IsSubitemsUserManagementPermitted, which reads no vessels; any other name that
            // passes the filter is still re-raised without changing a flag.
            foreach (var ve in VesselElements)
            {
                ve.PropertyChanged += (sender, args) =>
                {
                    if (typeof(VesselPermissionsViewModel).GetProperties().Any(p => p.Name == args.PropertyName))
                    {
                        if ("IsViewPermitted" == args.PropertyName)
                        {
                            var value = IsSubitemsViewPermitted(this);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanAccess = false;
                            }
                        }
                        else if ("IsViewFinanceInfoPermitted" == args.PropertyName)
                        {
                            var value = IsSubitemsViewFinanceInfoPermitted(this);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanViewFinanceInfo = false;
                            }
                        }
                        else if ("IsOperationAreaEditPermitted" == args.PropertyName)
                        {
                            var value = IsSubitemsOperationAreaEditPermitted(this);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanEditOpArea = false;
                            }
                        }
                        else if ("IsSsaEditPermitted" == args.PropertyName)
                        {
                            var value = IsSubitemsSsaEditPermitted(this);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanEditSSA = false;
                            }
                        }
                        else if ("IsApproveSsaPermited" == args.PropertyName)
                        {
                            var value = IsSubitemsApproveSsaPermitted(this);
                            if (value == null || !value.Value)
                            {
                                CustomerPermission.CanApproveSSA = false;
                            }
                        }

                        RaisePropertyChanged(args.PropertyName);
                    }
                };
            }
        }

        /// <summary>
        /// Folds the children's IsViewPermitted and then the vessels' into one value: true when all
        /// are true, false when all are false, and null when any is null or the values differ.
        /// Every caller in this class passes this, and reading each child's getter recurses through
        /// the child's whole subtree.
        /// </summary>
        public bool? IsSubitemsViewPermitted(CustomerPermissionsViewModel parentElement)
        {
            var hasNullValue = false;
            var hasFalseValue = false;
            var hasTrueValue = false;
            foreach (var child in parentElement.Children)
            {
                var chld = child.IsViewPermitted;
                if (!chld.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (chld.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                // Stops once two different states have been seen, since the answer can no longer
                // change; for [true, false, ...] the loop ends at the second item. The flags carry
                // over into the vessel loop, so a mix between a child and a vessel is also caught.
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            foreach (var ve in parentElement.VesselElements)
            {
                var vel = ve.IsViewPermitted;
                if (!vel.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (vel.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            // With no sub-items none of the flags is set and the result is true.
            if (hasNullValue) return null;
            return hasFalseValue ? false : true;
        }

        /// <summary>
        /// Same fold as IsSubitemsViewPermitted, over finance viewing.
        /// </summary>
        public bool? IsSubitemsViewFinanceInfoPermitted(CustomerPermissionsViewModel parentElement)
        {
            var hasNullValue = false;
            var hasFalseValue = false;
            var hasTrueValue = false;
            foreach (var child in parentElement.Children)
            {
                var chld = child.IsViewFinanceInfoPermitted;
                if (!chld.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (chld.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            foreach (var ve in parentElement.VesselElements)
            {
                var vel = ve.IsViewFinanceInfoPermitted;
                if (!vel.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (vel.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            if (hasNullValue) return null;
            return hasFalseValue ? false : true;
        }

        /// <summary>
        /// Same fold, over operation-area editing.
        /// </summary>
        public bool? IsSubitemsOperationAreaEditPermitted(CustomerPermissionsViewModel parentElement)
        {
            var hasNullValue = false;
            var hasFalseValue = false;
            var hasTrueValue = false;
            foreach (var child in parentElement.Children)
            {
                var chld = child.IsOperationAreaEditPermitted;
                if (!chld.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (chld.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            foreach (var ve in parentElement.VesselElements)
            {
                var vel = ve.IsOperationAreaEditPermitted;
                if (!vel.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (vel.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            if (hasNullValue) return null;
            return hasFalseValue ? false : true;
        }

        /// <summary>
        /// Same fold, over SSA editing.
        /// </summary>
        public bool? IsSubitemsSsaEditPermitted(CustomerPermissionsViewModel parentElement)
        {
            var hasNullValue = false;
            var hasFalseValue = false;
            var hasTrueValue = false;
            foreach (var child in parentElement.Children)
            {
                var chld = child.IsSsaEditPermitted;
                if (!chld.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (chld.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            foreach (var ve in parentElement.VesselElements)
            {
                var vel = ve.IsSsaEditPermitted;
                if (!vel.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (vel.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            if (hasNullValue) return null;
            return hasFalseValue ? false : true;
        }

        /// <summary>
        /// Same fold, over SSA approval.
        /// </summary>
        public bool? IsSubitemsApproveSsaPermitted(CustomerPermissionsViewModel parentElement)
        {
            var hasNullValue = false;
            var hasFalseValue = false;
            var hasTrueValue = false;
            foreach (var child in parentElement.Children)
            {
                var chld = child.IsApproveSsaPermited;
                if (!chld.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (chld.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            foreach (var ve in parentElement.VesselElements)
            {
                var vel = ve.IsApproveSsaPermited;
                if (!vel.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (vel.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            if (hasNullValue) return null;
            return hasFalseValue ? false : true;
        }

        /// <summary>
        /// Folds only the child customers' user-management values, by the same rule as the other
        /// folds; isAnyChild reports whether any child existed, because an empty set still yields
        /// true.
        /// </summary>
        public bool? IsSubitemsUserManagementPermitted(CustomerPermissionsViewModel parentElement, out bool isAnyChild)
        {
            isAnyChild = false;
            var hasNullValue = false;
            var hasFalseValue = false;
            var hasTrueValue = false;
            foreach (var child in parentElement.Children)
            {
                // Set inside the loop, so it is already true when the loop exits early on the
                // first mix.
                isAnyChild = true;
                var chld = child.IsUserManagementPermitted;
                if (!chld.HasValue)
                {
                    hasNullValue = true;
                }
                else
                {
                    if (chld.Value)
                        hasTrueValue = true;
                    else
                        hasFalseValue = true;
                }
                if (hasNullValue && hasFalseValue || hasNullValue && hasTrueValue || hasFalseValue && hasTrueValue) return null;
            }
            if (hasNullValue) return null;
            return hasFalseValue ? false : true;
        }

        /// <summary>
        /// The backing model that every getter reads and every setter writes; the constructor
        /// stores it as given, and nothing in this class assigns it afterwards.
        /// </summary>
        public CustomerPermissionViewModel CustomerPermission { get; private set; }

        /// <summary>
        /// Fixed at construction and read only by SubItems.
        /// </summary>
        private bool _isAddEmptyChildren;
    }
}
