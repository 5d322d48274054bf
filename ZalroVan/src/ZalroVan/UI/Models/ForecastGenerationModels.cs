/*
 * Holds a resolution label and an hour count whose display text appends " hours", e.g. 6 gives "6
 * hours".
 */
using Newtonsoft.Json;

namespace ZalroVan.UI.Models
{
    internal class ResolutionItem
    {
        public string Resolution { get; set; }
    }

    internal class FrequencyItem
    {
        public int Hours { get; set; }

        public string HoursString { get => Hours.ToString() + " hours"; }
    }
}
