using System;

using System.Collections.Generic;

using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{

    /// <summary>
    /// The get quotation result view model.
    /// </summary>
    internal class GetQuotationResultViewModel : ProductsResultViewModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetQuotationResultViewModel"/> class.
        /// </summary>
        public GetQuotationResultViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetQuotationResultViewModel"/> class.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        public GetQuotationResultViewModel(ProductsResultViewModel viewModel)
        {
            // Null-conditional copies leave every field null when no source view model is given,
            // rather than throwing.
            Groups = viewModel?.Groups;
            Currency = viewModel?.Currency;
            Report = viewModel?.Report;
            ErrorMessage = viewModel?.ErrorMessage;
            InitializeGroupsOnRoute();
        }

        #endregion

        /// <summary>
        /// Gets the groups ot route.
        /// </summary>
        /// <value>
        /// The groups ot route.
        /// </value>
        public List<GroupOnRouteViewModel> GroupsOnRoute { get; private set; }
        
        /// <summary>
        /// Initializes the groups on route.
        /// </summary>
        public void InitializeGroupsOnRoute()
        {
            // With no groups the method returns early and GroupsOnRoute keeps its previous value,
            // which is null on a fresh instance.
            if (Groups == null)
            {
                return;
            }

            var initializedGroups = new List<GroupOnRouteViewModel>();
            foreach (var group in Groups)
            {
                // Each wrapper copies the group and builds its own type and product wrappers in
                // turn.
                var gr = new GroupOnRouteViewModel(group);
                initializedGroups.Add(gr);
            }

            GroupsOnRoute = initializedGroups;
        }
    }

    /// <summary>
    /// Adds the route list carried in the AdditionalInfo payload of a products result.
    /// </summary>
    internal class GetRoutesQuotationResultViewModel : GetQuotationResultViewModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetRoutesQuotationResultViewModel"/> class.
        /// </summary>
        public GetRoutesQuotationResultViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetRoutesQuotationResultViewModel"/> class.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        public GetRoutesQuotationResultViewModel(ProductsResultViewModel viewModel) : base (viewModel)
        {
            // The source view model is dereferenced here without a null check, unlike the base
            // constructor.
            if (viewModel.AdditionalInfo != null)
            {
                try
                {
                    // The payload is round-tripped through its JSON text; if it does not parse,
                    // Routes stays null and construction still succeeds.
                    Routes = JsonConvert.DeserializeObject<List<RouteFullInfoViewModel>>(viewModel.AdditionalInfo.ToString());
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the routes.
        /// </summary>
        /// <value>
        /// The routes.
        /// </value>
        public List<RouteFullInfoViewModel> Routes { get; }
    }
}
