/*
 * Two formats, where Short, being zero, is the default and Full the only alternative.
 */
namespace ZalroVan.UI.Models.Ordering
{
    public enum NameDetailsFormat
    {
        Short,

        Full
    }
}
