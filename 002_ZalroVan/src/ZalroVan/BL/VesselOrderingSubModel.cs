
namespace ZalroVan.BL
{
    /// <summary>
    /// The data of the vessel's ordering tab. The vessel model creates one per vessel detail and
    /// hands the previous one over on every reload.
    /// </summary>
    internal class VesselOrderingSubModel
    {
        private VesselModel _vesselModel;

        public void Initialize(VesselModel vesselModel)
        {
            _vesselModel = vesselModel;
        }

        /// <summary>
        /// The ordering data is loaded by the tab for the vessel detail in use, so nothing is
        /// carried over or reloaded with the detail.
        /// </summary>
        public void UpdateFromPrevious(VesselOrderingSubModel previousSubModel)
        {
        }

        public void Update()
        {
        }
    }
}
