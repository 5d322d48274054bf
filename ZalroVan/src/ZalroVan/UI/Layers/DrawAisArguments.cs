/*
 * Draw arguments carrying a list of AIS target view models to render.
 */
using System.Collections.Generic;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Layers
{
    class DrawAisArguments : DrawArgumentsBase
    {
        public List<TargetViewModel> AisData { get; set; }
    }
}
