namespace ZalroVan.BL.Routes
{
    /// <summary>
    /// A passage plan as the lists and the details view show it.
    /// </summary>
    class PassagePlanModel
    {
        public PassagePlanModel(IPassagePlanInfo passagePlanInfo)
        {
            PassagePlanInfo = passagePlanInfo;
        }

        public IPassagePlanInfo PassagePlanInfo { get; }
    }
}
