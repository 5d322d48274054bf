using System;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.BL
{
    /// <summary>
    /// Saves the vessel's operational area. The saved area itself is the vessel detail's
    /// OperationalArea, which every vessel load brings, so this sub-model keeps no data of its own
    /// between loads.
    /// </summary>
    internal class VesselOpAreaSubModel
    {
        private VesselModel _vesselModel;

        public void Initialize(VesselModel vesselModel)
        {
            _vesselModel = vesselModel;
        }

        /// <summary>
        /// Nothing to carry over: the area comes with the new vessel detail.
        /// </summary>
        public void UpdateFromPrevious(VesselOpAreaSubModel previousSubModel)
        {
        }

        /// <summary>
        /// Nothing to reload: the area was loaded with the vessel detail.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// Sends the area, given as a quad string of map tiles, and on success keeps it as the
        /// vessel detail's saved area. NotSet means the save failed.
        /// </summary>
        public ModificationResultEnum SaveOperationalArea(string quadString)
        {
            try
            {
                var result = UserConfigurationManager.Instance.SetOperationalArea(_vesselModel.Vessel.Id.GetValueOrDefault(), quadString);
                if (ModificationResultEnum.NotSet != result && _vesselModel.VesselDetail != null)
                    _vesselModel.VesselDetail.OperationalArea = quadString;

                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error, "[VesselOpAreaSubModel.SaveOperationalArea]", String.Empty, ex);
                return ModificationResultEnum.NotSet;
            }
        }
    }
}
