/*
 * Copies a group, builds one RouteLicensingTypeInfo per type, and rolls the types' licensing
 * states up into one group State. It also carries three settable flags.
 */
namespace ZalroVan.PortalService
{
    using System.Collections.Generic;
    using System.Linq;

    public class RouteLicensingGroupInfo : GroupInfo
    { 
        public RouteLicensingGroupInfo(GroupInfo groupInfo) : base (groupInfo)
        {
            EstablishTypesInfo();
        }

        public List<RouteLicensingTypeInfo> TypesInfo { get; private set; }

        private RouteLicensingState? _state;
        public RouteLicensingState State
        {
            get
            {
                // The state is worked out on first read and then cached, so later changes to
                // TypesInfo or to a type's State are not reflected.
                if (_state.HasValue)
                {
                    return _state.Value;
                }

                // Checks run from worst to best. A null list or any Unknown type gives Unknown;
                // otherwise any HasUnlicensedCells wins, then any HasExpiringCells, else
                // AllCellsLicensed. For example, types {HasExpiringCells, HasUnlicensedCells} give
                // HasUnlicensedCells, and an empty list gives AllCellsLicensed.
                if (TypesInfo == null || TypesInfo.Any(x => x.State == RouteLicensingState.Unknown))
                {
                    _state = RouteLicensingState.Unknown;
                }
                else if (TypesInfo.Any(x => x.State == RouteLicensingState.HasUnlicensedCells))
                {
                    _state = RouteLicensingState.HasUnlicensedCells;
                }
                else if (TypesInfo.Any(x => x.State == RouteLicensingState.HasExpiringCells))
                {
                    _state = RouteLicensingState.HasExpiringCells;
                }
                else
                {
                    _state = RouteLicensingState.AllCellsLicensed;                
                }

                return _state.Value;
            }
        }

        public bool IsExpanded { get; set; }

        public bool IsSelected { get; set; }

        public bool IsInSelection { get; set; }

        private void EstablishTypesInfo() {
            if (Types == null) {
                return;
            }

            var result = new List<RouteLicensingTypeInfo>();
            foreach (var type in Types) {
               var typeInfo = new RouteLicensingTypeInfo(type);
               result.Add(typeInfo);
            }
            TypesInfo = result;
        }
    }
}
