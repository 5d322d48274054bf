/*
 * Keeps one vessel's permission flags consistent in the permission editor, writing each change
 * straight into the wrapped VesselPermissionViewModel. View access is the root flag: clearing it
 * clears the four dependent flags, and granting any dependent flag first grants view through
 * SetDependent. A null from a three-state check box counts as false in every setter.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Tree leaf for one vessel in the permission editor. As for a customer, revoking view revokes
    /// the permissions that depend on it, and granting one of those grants view.
    /// </summary>
    internal class VesselPermissionsViewModel : PermissionsViewModelBase
    {
        public VesselPermissionsViewModel(VesselPermissionViewModel vesselPermission, int level) : base(level)
        {
            VesselPermission = vesselPermission;
        }

        public VesselPermissionViewModel VesselPermission { get; private set; }

        public override string Name
        {
            get { return VesselPermission.VesselName; }
        }

        public bool? IsViewPermitted
        {
            get { return VesselPermission.CanAccess; }
            set
            {
                VesselPermission.CanAccess = value ?? false;
                // Clearing view resets each dependent through its own setter, so each one raises
                // its change; SetDependent(false) leaves view alone, so nothing loops back here.
                if (!VesselPermission.CanAccess)
                {
                    IsViewFinanceInfoPermitted = false;
                    IsOperationAreaEditPermitted = false;
                    IsSsaEditPermitted = false;
                    IsApproveSsaPermited = false;
                }

                RaisePropertyChanged();
            }
        }

        public bool? IsViewFinanceInfoPermitted
        {
            get { return VesselPermission.CanViewFinanceInfo; }
            set
            {
                // SetDependent runs before the flag is stored, so granting finance info on a
                // vessel without view first sets CanAccess true and raises that change, then
                // stores true here.
                VesselPermission.CanViewFinanceInfo = SetDependent(value);
                RaisePropertyChanged();
            }
        }

        public bool? IsOperationAreaEditPermitted
        {
            get { return VesselPermission.CanEditOpArea; }
            set
            {
                VesselPermission.CanEditOpArea = SetDependent(value);
                RaisePropertyChanged();
            }
        }

        public bool? IsSsaEditPermitted
        {
            get { return VesselPermission.CanEditSSA; }
            set
            {
                VesselPermission.CanEditSSA = SetDependent(value);
                RaisePropertyChanged();
            }
        }

        public bool? IsApproveSsaPermited
        {
            get { return VesselPermission.CanApproveSSA; }
            set
            {
                VesselPermission.CanApproveSSA = SetDependent(value);
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A permission that needs view access grants view when it is granted.
        /// </summary>
        private bool SetDependent(bool? value)
        {
            var permitted = value ?? false;
            // Only a grant can touch view; revoking a dependent flag leaves view as it is.
            if (permitted && !VesselPermission.CanAccess)
            {
                IsViewPermitted = true;
            }

            return permitted;
        }
    }
}
