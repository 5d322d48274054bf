/*
 * Turns product status enum values into selectable visual items labelled by name and bundles them
 * into a named container that keeps the typed list beside the base class's generic list.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.Collections.Generic;
using System.Linq;

namespace ZalroVan.UI.Models
{
    class ProductStatusesForSelectionContainer : GroupVisualState
    {
        /// <summary>
        /// A null list reaches both the base and the property as null; otherwise the base gets a
        /// new list of the same items.
        /// </summary>
        public ProductStatusesForSelectionContainer(string name, List<ProductStatusForSelection> statusesForSelection) 
            : base(name, statusesForSelection?.Cast<TypeVisualState>().ToList())
        {
            ProductStatusesForSelection = statusesForSelection;
        }

        public List<ProductStatusForSelection> ProductStatusesForSelection { get; private set; }
    }

    class ProductStatusForSelection : TypeVisualState
    {
        /// <summary>
        /// The label is the enum member name, or its number for an undefined value.
        /// </summary>
        public ProductStatusForSelection(ProductStatusEnum productStatus ) : base( productStatus.ToString() )
        {
            ProductStatus = productStatus;
        }

        public ProductStatusEnum ProductStatus { get; private set; }
    }
}
