/*
 * A single update method, with no arguments, that every sub view model must implement.
 */
namespace ZalroVan.UI.Models
{
    internal interface ISubViewModel
    {
        void LazyUpdate();
    }
}
