/*
 * Gives the UI one entry point per vessel for additional info, NavTv configuration, the vessel
 * image and crew images. Every method passes its arguments to UserConfigurationManager.Instance
 * and returns that result unchanged. The class keeps no state of its own, so all instances reach
 * the same manager.
 */
#region

using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

#endregion

namespace ZalroVan.UI.Models
{
  internal class VesselAdditionalInfoSubModel
  {
    // Vessel image is handled by instance of 'UserConfigurationManager'.

    public VesselAdditionalInfoViewModel GetVesselAdditionalInfo(int vesselId)
    {
      return UserConfigurationManager.Instance.GetVesselAdditionalInfo(vesselId);
    }

    public bool SetVesselNavTvConfiguration(int vesselId, NavTvConfigurationViewModel navTvConfiguration)
    {
      return UserConfigurationManager.Instance.SetVesselNavTvConfiguration(vesselId, navTvConfiguration);
    }

    public byte[] GetVesselImage(int vesselId)
    {
      return UserConfigurationManager.Instance.GetVesselImage(vesselId);
    }

    public bool SetVesselImage(int vesselId, byte[] imageBytes)
    {
      return UserConfigurationManager.Instance.SetVesselImage(vesselId, imageBytes);
    }

    /// <summary>
    /// pictureId may be null and is passed on as given, so what a null id means is decided by the
    /// manager, not here.
    /// </summary>
    public bool SetVesselCrewImage(int vesselId, int? pictureId, string uri, string title)
    {
      return UserConfigurationManager.Instance.SetVesselCrewImage(vesselId, pictureId, uri, title);
    }

    public bool DeleteVesselImage(int vesselId, int pictureId)
    {
      return UserConfigurationManager.Instance.DeleteVesselImage(vesselId, pictureId);
    }
  }
}
