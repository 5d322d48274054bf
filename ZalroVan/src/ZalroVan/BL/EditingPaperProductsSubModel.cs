 /*
  * Loads one vessel's edited paper portfolio from UserConfigurationManager and splits its items by
  * ProductType into a chart list (1) and a publication list (2). The constructor only stores the
  * vessel id, and both properties stay null until Initialize runs successfully. Any exception
  * during loading is swallowed.
  */
 using System;
using System.Collections.Generic;

using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

using ZalroVan.Configurations;

namespace ZalroVan.BL
{
    class EditingPaperProductsSubModel
    {
        /// <summary>
        /// Vessel id passed to the portfolio lookup in Initialize; fixed at construction.
        /// </summary>
        private int _vesselId;
        public EditingPaperProductsSubModel(int vesselId)
        {
            _vesselId = vesselId;
        }

        /// <summary>
        /// Holds the items whose ProductType is 1.
        /// </summary>
        public List<EditedPaperPortfolioItemViewModel> EditedPaperChartPortfolio { get; private set; }

        public List<EditedPaperPortfolioItemViewModel> EditedPaperPublicationPortfolio { get; private set; }

        public void Initialize()
        {
            try
            {
                var editedPaperPortfolioItemViewModels = UserConfigurationManager.Instance.GetEditedPaperPortfolio(_vesselId);
                // On null both properties keep their previous values.
                if (editedPaperPortfolioItemViewModels == null)
                {
                    return;
                }

                // Both lists are filled locally and assigned together at the end, so an exception
                // midway leaves both properties unchanged.
                var chartPortfolio = new List<EditedPaperPortfolioItemViewModel>();
                var publicationPortfolio = new List<EditedPaperPortfolioItemViewModel>();

                foreach (var editedPaperPortfolio in editedPaperPortfolioItemViewModels)
                {
                    switch (editedPaperPortfolio.ProductType)
                    {
                        case 1:
                            {
                                chartPortfolio.Add(editedPaperPortfolio);
                                break;
                            }

                        case 2:
                            {
                                publicationPortfolio.Add(editedPaperPortfolio);
                                break;
                            }

                        // Items with any other ProductType, e.g. 3, go into neither list.
                        default:
                            {
                                // do nothing
                                break;
                            }
                    }
                }

                EditedPaperChartPortfolio = chartPortfolio;
                EditedPaperPublicationPortfolio = publicationPortfolio;
            }
            catch (Exception)
            {

            }
        }
    }
}
