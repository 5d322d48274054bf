/*
 * Builds a group whose types are also kept as a list of TypeOnRoute objects. The copy constructor
 * first runs the base copy, which shares the source's Types array and points each type's Parent at
 * this group. It then builds one TypeOnRoute per type.
 */
namespace ZalroVan.PortalService
{
    using System.Collections.Generic;
    using System.Linq;

    public class GroupOnRoute : GroupInfo
    {
        private List<TypeOnRoute> _typesInfo;

        public GroupOnRoute(string code) : base(code)
        {
        }

        public GroupOnRoute(GroupInfo groupInfo) : base(groupInfo)
        {
            EstablishTypesInfo();
        }

        public List<TypeOnRoute> TypesInfo
        {
            get { return _typesInfo; }
            set
            {
                // Types is filled from the list only while it is still null. After
                // EstablishTypesInfo, Types keeps the original objects and TypesInfo holds new
                // ones.
                if (Types == null && value != null)
                {
                    Types = value.Cast<TypeInfo>().ToArray();
                }

                _typesInfo = value;
            }
        }

        private void EstablishTypesInfo()
        {
            if (Types == null)
            {
                return;
            }

            var result = new List<TypeOnRoute>();
            foreach (TypeInfo type in Types)
            {
                var typeInfo = new TypeOnRoute(type);
                result.Add(typeInfo);
            }
            TypesInfo = result;
        }
    }
}
