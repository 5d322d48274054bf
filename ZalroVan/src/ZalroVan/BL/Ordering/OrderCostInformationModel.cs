/*
 * Keeps the inherited currency and groups in step with an order view model. It subscribes to the
 * model's property-change notifications and copies the changed value into the matching field.
 */
using System.ComponentModel;
using ZalroVan.UI.Models;

namespace ZalroVan.BL.Ordering
{
    class OrderCostInformationModel : CostInformationModel
    {
        private OrderSubViewModel _model;

        /// <summary>
        /// Handles only the Currency and Groups property names and ignores all other notifications.
        /// </summary>
        private void ModelChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(_model.Currency):
                    _currency = _model.Currency;
                    break;

                case nameof(_model.Groups):
                    _groups = _model.Groups;
                    break;

            }
        }

        public OrderCostInformationModel(OrderSubViewModel model)
        {
            _model = model;
            _model.PropertyChanged += ModelChanged;
        }
    }
}
