using System.Collections.Generic;
using ZalroVan.BL.Routes;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models;

namespace ZalroVan.BL.Ordering
{
    /// <summary>
    /// Базовый класс подмоделей, отвечающих за оформление заказа
    /// </summary>
    internal abstract class OrderSubModel
    {
        /// <summary>
        /// Валюта
        /// </summary>
        public string Currency { get; protected set; }
        /// <summary>
        /// Маршруты
        /// </summary>
        public List<IRoute> Routes { get; protected set; }
        /// <summary>
        /// Табличная часть
        /// </summary>
        public List<GroupOnRouteViewModel> Products { get; protected set; }
        /// <summary>
        /// Выполнение инициализации
        /// </summary>
        public abstract InitializationResult Initialize();
    }
}
