/*
 * Exposes a portal service passage plan info as read-only properties, plus an IRoute built from
 * its route.
 */
using System;
using ZalroVan.PortalService;

namespace ZalroVan.BL.Routes
{
    class PassagePlanInfo : IPassagePlanInfo
    {
        #region protected variable

        protected readonly PortalService.PassagePlanInfo _info;

        #endregion

        public PassagePlanInfo(PortalService.PassagePlanInfo info)
        {
            _info = info;
        }

        public int Id => _info.Id;

        public string Name => _info.Name;

        public DateTime CreationDate => _info.CreationDate;

        public DateTime DepartureTime => _info.DepartureTime;

        public DateTime ArrivalTime => _info.ArrivalTime;

        /// <summary>
        /// Each read builds a new FullRoute. When the service sent no route, a stub route is
        /// returned that carries only the plan's id as its route ID and is marked as a passage-plan
        /// route.
        /// </summary>
        public IRoute Route => _info.Route == null ?
            new FullRoute(new PortalService.Route() { ID = Id }) { RouteType = RouteType.PassagePlanRoute }
            : new FullRoute(_info.Route);
    }
}
