using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Layers
{
    class LegFilter
    {
        /// <summary>
        /// Filter for large legs. Currently set to 24 h.
        /// Large legs are created when the outside transmitter is switched off and then on
        /// </summary>
        public bool IsLegSkipped(TrackPoint point1, TrackPoint point2)
        {
            // The gap is order-independent. A missing timestamp counts as DateTime.MinValue, so
            // one null stamp against a real one gives a huge gap and the leg is skipped.
            var timeDiff = point1.TimeStamp.GetValueOrDefault() <= point2.TimeStamp.GetValueOrDefault()
                ? point2.TimeStamp.GetValueOrDefault() - point1.TimeStamp.GetValueOrDefault()
                : point1.TimeStamp.GetValueOrDefault() - point2.TimeStamp.GetValueOrDefault();
            // The limit is strict, so a gap of exactly 24 h is still drawn.
            return timeDiff.TotalHours > 24;
        }
    }
}
