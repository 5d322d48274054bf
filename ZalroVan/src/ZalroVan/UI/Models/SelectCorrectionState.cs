/*
 * Three selection states; EditonDate, being zero, is the enum's default value.
 */
namespace ZalroVan.UI.Models
{
    public enum SelectCorrectionState
    {
        EditonDate,
        WeekNumber,
        CorrectionNumber
    }
}
