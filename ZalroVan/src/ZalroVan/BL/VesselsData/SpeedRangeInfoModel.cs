using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL.VesselsData
{
    /// <summary>
    /// A vessel's speed ranges as the back end gives them, for colouring the track and the vessel
    /// symbol: each range starts at its RangeStart (knots) and runs to the next one's, so the items
    /// are kept in ascending RangeStart order. No info gives an inactive model without ranges.
    /// </summary>
    internal class SpeedRangeInfoModel : ISpeedRangeInfo
    {
        public SpeedRangeInfoModel(SpeedRangeInfoViewModel speedRangeInfo)
        {
            IsActive = speedRangeInfo?.IsActive ?? false;
            RangeItems = (speedRangeInfo?.SpeedRangeItems?.Where(item => item != null) ?? Enumerable.Empty<SpeedRangeItemViewModel>())
                .Select(item => (ISpeedRangeItem)new SpeedRangeItemInternal
                {
                    RangeStart = item.RangeStart.GetValueOrDefault(),
                    RangeColor = item.RangeColor.GetValueOrDefault()
                })
                .OrderBy(item => item.RangeStart)
                .ToArray();
        }

        public bool IsActive { get; }

        public ISpeedRangeItem[] RangeItems { get; }
    }
}
