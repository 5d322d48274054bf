/*
 * Extends a group with route-aware copies of its types. Building from an existing group runs the
 * base copy first, which repoints the shared types to this group and applies attributes. Each type
 * is then wrapped in a TypeOnRouteViewModel held in TypesInfo.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class GroupOnRouteViewModel : GroupInfoViewModel
    {
        #region Construcotrs



        public GroupOnRouteViewModel(string code) : base(code)
        {
        }

        public GroupOnRouteViewModel(GroupInfoViewModel groupInfo) : base(groupInfo)
        {
            EstablishTypesInfo();
        }

        #endregion


        #region Properties
        public List<TypeOnRouteViewModel> TypesInfo
        {
            get => _typesInfo;
            set
            {
                // Types is filled from value only when it is still null, so after the copy
                // constructor it keeps the original type objects while TypesInfo holds the
                // wrappers.
                if (Types == null && value != null)
                {
                    Types = value.Cast<TypeInfoViewModel>().ToArray();
                }             
                _typesInfo = value;
            }
        }

        private List<TypeOnRouteViewModel> _typesInfo;


        #endregion

        #region Methods
        private void EstablishTypesInfo()
        {
            if (Types == null)
            {
                return;
            }

            var extendedTypesInfo = new List<TypeOnRouteViewModel>();
            foreach (var typeInfo in Types)
            {
                var extendedTypeInfo = new TypeOnRouteViewModel(typeInfo);
                extendedTypesInfo.Add(extendedTypeInfo);
            }

            TypesInfo = extendedTypesInfo;

        }
    }

    #endregion
}
