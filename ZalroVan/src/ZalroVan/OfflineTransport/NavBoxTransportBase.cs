/*
 * Base for transports to a NavBox. Subclasses expose the NavBox details they use and send an
 * update command, reporting its result.
 */
using NavBox.ConfigUtil;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.OfflineTransport
{
    public abstract class NavBoxTransportBase 
    {
        public NavBoxInfo NavBoxInfo { get; protected set; }
        public abstract UpdateNavboxCommandResultEnum SendUpdateCommandToNavBox();
    }
}
