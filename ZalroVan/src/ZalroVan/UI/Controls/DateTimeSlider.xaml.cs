/*
 * Two selection modes; Time, valued zero, is the enum's default.
 */
namespace ZalroVan.UI.Controls
{
    public enum TimeSliderSelectionMode
    {
        Time,

        TimeRange,
    }
}
