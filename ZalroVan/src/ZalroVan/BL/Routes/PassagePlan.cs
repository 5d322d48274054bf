/*
 * Adds passage plan details to the base info: departure port, arrival port and the plan rendered
 * as PDF bytes. All of these are read from the same object passed to the base.
 */
using ZalroVan.Configurations;
using ZalroVan.PortalService;

namespace ZalroVan.BL.Routes
{
    class PassagePlan : PassagePlanInfo, IPassagePlan
    {
        #region readonly _details
        private readonly PassagePlanDetails _details;
        #endregion fields

        public PassagePlan(PassagePlanDetails passagePlanDetails)
            : base(passagePlanDetails)
        {
            // The base holds this object as info; this field keeps the details type for the
            // detail-only properties.
            _details = passagePlanDetails;
        }

        public string DeparturePort => _details.DeparturePort;
        public string ArrivalPort => _details.ArrivalPort;
        public byte[] SerializedToPdfData => _details.PassagePlanPdf;
    }
}
