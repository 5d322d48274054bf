/*
 * A switchable set of speed ranges, each item giving its start value and colour.
 */
namespace ZalroVan.BL.VesselsData
{
    public interface ISpeedRangeInfo
    {
        bool IsActive { get; }
        ISpeedRangeItem[] RangeItems { get; }
    }

    public interface ISpeedRangeItem
    {
        uint RangeColor { get; }
        double RangeStart { get; }
    }
}
