/*
 * Wraps a product group so that its types can carry ordering data, keeping two views of the same
 * types in step: the base Types collection and the TypesInOrder list. Building from an existing
 * group converts each base type into a TypeInOrderViewModel. Building from a code alone leaves
 * both views empty until TypesInOrder is assigned.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Group in order
    /// </summary>
    public partial class GroupInOrderViewModel : GroupInfoViewModel
    {
        /// <summary>
        /// Initializes a new instance of the GroupInOrderViewModel class.
        /// </summary>
        public GroupInOrderViewModel(string code) : base(code)
        {

        }


        /// <summary>
        /// Initializes a new instance of the GroupInOrderViewModel class.
        /// </summary>
        public GroupInOrderViewModel(GroupInfoViewModel groupInfo) : base(groupInfo)
        {
            // Runs after the base constructor has filled Types from groupInfo; if that left Types
            // null, TypesInOrder stays null too.
            this.EstablishTypesInfo();
        }

        private List<TypeInOrderViewModel> _typesInOrder;
        public List<TypeInOrderViewModel> TypesInOrder
        {
            get{return _typesInOrder;}
            set
            {
                // Types is filled from the ordered list only when it has no value yet, so a
                // populated Types is never overwritten. The cast works because
                // TypeInOrderViewModel derives from TypeInfoViewModel.
                if (this.Types == null && value != null)
                    this.Types = value.Cast<TypeInfoViewModel>().ToArray();
                _typesInOrder = value;
            }
        }

        private void EstablishTypesInfo()
        {
            // A null Types means there is nothing to convert, so the method returns and
            // TypesInOrder stays null.
            if (Types == null)
                return;
            var typesInOrderList = new List<TypeInOrderViewModel>();
            foreach (var typeInfo in Types)
            {
                var typeInOrder = new TypeInOrderViewModel(typeInfo);
                typesInOrderList.Add(typeInOrder);
            }
            // Types is already set at this point, so the setter stores only the new list and
            // leaves Types unchanged.
            TypesInOrder = typesInOrderList;
        }
    }
}
