/*
 * Extends a copied type with a privately set licensing State, which the group roll-up reads, and
 * three settable flags.
 */
namespace ZalroVan.PortalService
{
    public class RouteLicensingTypeInfo : TypeInfo
    {
        public RouteLicensingTypeInfo(TypeInfo typeInfo) : base(typeInfo)
        {
        }

        public RouteLicensingState State { get; private set; }

        public bool IsExpanded { get; set; }

        public bool IsSelected { get; set; }

        public bool IsInSelection { get; set; }
    }
}
