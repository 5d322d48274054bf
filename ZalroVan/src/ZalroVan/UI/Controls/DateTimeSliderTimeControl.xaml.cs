/*
 * Two interval types, Day and Month; Day, being zero, is the default.
 */
namespace ZalroVan.UI.Controls
{
    public enum TimeSliderIntervalType
    {
        Day,

        Month,
    }
}
