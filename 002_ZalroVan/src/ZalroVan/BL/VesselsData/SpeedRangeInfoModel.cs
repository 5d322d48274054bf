using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL.VesselsData
{
    /// <summary>
    /// A vessel's speed ranges as the back end sends them. The items are ordered by where they
    /// start, as everything that colours by speed reads them (each range ends where the next
    /// starts); a missing start counts as 0 and a missing colour as 0 (transparent).
    /// </summary>
    internal class SpeedRangeInfoModel : ISpeedRangeInfo
    {
        public SpeedRangeInfoModel(SpeedRangeInfoViewModel speedRangeInfo)
        {
            IsActive = speedRangeInfo?.IsActive ?? false;
            RangeItems = speedRangeInfo?.SpeedRangeItems?
                .Where(item => item != null)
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
