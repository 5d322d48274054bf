/*
 * Presents a list of permission-name strings, serialized as JSON "permissions", as boolean
 * properties that a bound view can toggle. Each getter asks IsPermissionsContainName whether its
 * own name is in the list. Each setter compares that answer with the new value, adds or removes
 * the name, and raises PropertyChanged only when membership changes. The list may start null and
 * is created on the first grant.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using ZalroVan.Auxiliary;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class PermissionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The boolean properties below are views over this list, so assigning or editing it
        /// directly changes what they report but raises no PropertyChanged.
        /// </summary>
        [JsonProperty(PropertyName = "permissions")]
        public IList<string> Permissions { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each property uses its own name both as the stored permission string and as the notified
        /// property name, so those literals must stay in step.
        /// </summary>
        public bool CanAccess
        {
            get
            {
                return IsPermissionsContainName("CanAccess");
            }
            set
            {
                var oldValue = IsPermissionsContainName("CanAccess");
                string name = "CanAccess";
                // Only the two changing cases act. Setting true when already granted, or false
                // when absent, leaves the list and listeners untouched.
                if (!oldValue && value)
                {
                    AddToPermissions(name);
                    RaisePropertyChanged("CanAccess");
                }
                else if (oldValue && !value)
                {
                    // This may be the same list object passed to the constructor, so the caller
                    // sees the removal too.
                    Permissions.Remove(name);
                    RaisePropertyChanged("CanAccess");
                }
            }
        }

        public bool CanViewFinanceInfo
        {
            get
            {
                return IsPermissionsContainName("CanViewFinanceInfo");
            }
            set
            {
                var oldValue = IsPermissionsContainName("CanViewFinanceInfo");
                string name = "CanViewFinanceInfo";
                if (!oldValue && value)
                {
                    AddToPermissions(name);
                    RaisePropertyChanged("CanViewFinanceInfo");
                }
                else if (oldValue && !value)
                {
                    Permissions.Remove(name);
                    RaisePropertyChanged("CanViewFinanceInfo");
                }
            }
        }

        public bool CanEditOpArea
        {
            get
            {
                return IsPermissionsContainName("CanEditOpArea");
            }
            set
            {
                var oldValue = IsPermissionsContainName("CanEditOpArea");
                string name = "CanEditOpArea";
                if (!oldValue && value)
                {
                    AddToPermissions(name);
                    RaisePropertyChanged("CanEditOpArea");
                }
                else if (oldValue && !value)
                {
                    Permissions.Remove(name);
                    RaisePropertyChanged("CanEditOpArea");
                }
            }
        }

        public bool CanEditSSA
        {
            get
            {
                return IsPermissionsContainName("CanEditSSA");
            }
            set
            {
                var oldValue = IsPermissionsContainName("CanEditSSA");
                string name = "CanEditSSA";
                if (!oldValue && value)
                {
                    AddToPermissions(name);
                    RaisePropertyChanged("CanEditSSA");
                }
                else if (oldValue && !value)
                {
                    Permissions.Remove(name);
                    RaisePropertyChanged("CanEditSSA");
                }
            }
        }

        public bool CanApproveSSA
        {
            get
            {
                return IsPermissionsContainName("CanApproveSSA");
            }
            set
            {
                var oldValue = IsPermissionsContainName("CanApproveSSA");
                const string name = "CanApproveSSA";
                if (!oldValue && value)
                {
                    AddToPermissions(name);
                    RaisePropertyChanged("CanApproveSSA");
                }
                else if (oldValue && !value)
                {
                    Permissions.Remove(name);
                    RaisePropertyChanged("CanApproveSSA");
                }
            }
        }

        protected bool IsPermissionsContainName(string name)
        {
            return Utils.IsListContain(Permissions, name);
        }

        /// <summary>
        /// Creates the list lazily so a grant works on an instance built without one. For example,
        /// new PermissionViewModel() followed by CanAccess = true yields the one-item list
        /// ["CanAccess"].
        /// </summary>
        private void AddToPermissions(string item)
        {
            if (Permissions == null)
            {
                Permissions = new List<string>();
            }
            Permissions.Add(item);
        }

        /// <summary>
        /// CallerMemberName fills in the caller's name when no argument is given, though the
        /// setters pass it explicitly. Subclasses can override how notification is raised.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Overload resolution picks this parameterless constructor for new PermissionViewModel(),
        /// leaving Permissions null until a first grant.
        /// </summary>
        public PermissionViewModel() { }

        /// <summary>
        /// Stores the given reference without copying, so later grants and revocations edit the
        /// caller's own list.
        /// </summary>
        public PermissionViewModel(IList<string> permissions = null)
        {
            Permissions = permissions;
        }

    }
}
