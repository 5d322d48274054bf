/*
 * Wraps a chart type copied through the base constructor, adding a licensing State that the group
 * view model ranks, plus view flags.
 */
namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public class RouteLicensingTypeInfoViewModel : TypeInfoViewModel
    {
        public RouteLicensingTypeInfoViewModel(TypeInfoViewModel typeInfo)
            : base(typeInfo)
        {
        }

        public Enums.RouteLicensingStateEnum State { get; private set; }
        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
        public bool IsInSelection { get; set; }
    }
}
