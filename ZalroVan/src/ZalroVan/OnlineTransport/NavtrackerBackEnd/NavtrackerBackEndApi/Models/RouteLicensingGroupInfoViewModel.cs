/*
 * Extends a chart group with route-licensing data by wrapping each of the group's types in a
 * RouteLicensingTypeInfoViewModel when it is constructed. State folds the per-type states into one
 * group state and caches it on first read. The IsExpanded, IsSelected and IsInSelection flags are
 * plain settable values for the view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class RouteLicensingGroupInfoViewModel : GroupInfoViewModel
    {
        public RouteLicensingGroupInfoViewModel(GroupInfoViewModel groupInfo)
            : base(groupInfo)
        {
            EstablishTypesInfo();
        }

        public List<RouteLicensingTypeInfoViewModel> TypesInfo { get; private set; }

        private Enums.RouteLicensingStateEnum? _state;
        public Enums.RouteLicensingStateEnum State
        {
            get {
                // Computed once and then cached, so type states changed afterwards are not
                // reflected. Priority runs Unknown, then HasUnlicensedCells, then
                // HasExpiringCells. For example, types holding AllCellsLicensed and
                // HasExpiringCells give HasExpiringCells. An empty list gives AllCellsLicensed,
                // while a null list gives Unknown.
                if (!_state.HasValue)
                {
                    if (TypesInfo == null || TypesInfo.Any(x => x.State == Enums.RouteLicensingStateEnum.Unknown))
                        _state = Enums.RouteLicensingStateEnum.Unknown;
                    else if (TypesInfo.Any(x => x.State == Enums.RouteLicensingStateEnum.HasUnlicensedCells))
                        _state = Enums.RouteLicensingStateEnum.HasUnlicensedCells;
                    else if (TypesInfo.Any(x => x.State == Enums.RouteLicensingStateEnum.HasExpiringCells))
                        _state = Enums.RouteLicensingStateEnum.HasExpiringCells;
                    else
                        _state = Enums.RouteLicensingStateEnum.AllCellsLicensed;
                }

                return _state.Value;   
            }
        }

        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
        public bool IsInSelection { get; set; }

        private void EstablishTypesInfo()
        {
            // With no inherited Types, TypesInfo stays null, and State then reports Unknown.
            if (Types == null)
                return;

            var typesInfo = new List<RouteLicensingTypeInfoViewModel>();
            foreach (var typeInfo in Types)
            {
                var info = new RouteLicensingTypeInfoViewModel(typeInfo);
                typesInfo.Add(info);
            }
            TypesInfo = typesInfo;
        }
    }
}
