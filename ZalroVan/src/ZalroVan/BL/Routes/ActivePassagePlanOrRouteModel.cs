namespace ZalroVan.BL.Routes
{
    /// <summary>
    /// What a vessel navigates by: an active passage plan with its route, or an active route alone
    /// (PassagePlanId null).
    /// </summary>
    public class ActivePassagePlanOrRouteModel
    {
        public ActivePassagePlanOrRouteModel(int? passagePlanId, IRoute route)
        {
            PassagePlanId = passagePlanId;
            Route = route;
        }

        public int? PassagePlanId { get; }

        public IRoute Route { get; }
    }
}
