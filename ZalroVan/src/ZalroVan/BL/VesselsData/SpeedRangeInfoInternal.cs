namespace ZalroVan.BL.VesselsData
{
    /// <summary>
    /// Speed ranges built in the program, from a service record or from the user's edits.
    /// </summary>
    internal class SpeedRangeInfoInternal : ISpeedRangeInfo
    {
        public bool IsActive { get; set; }

        public ISpeedRangeItem[] RangeItems { get; set; }
    }

    /// <summary>
    /// One speed range built in the program: where it starts and its ARGB colour.
    /// </summary>
    internal class SpeedRangeItemInternal : ISpeedRangeItem
    {
        public uint RangeColor { get; set; }

        public double RangeStart { get; set; }
    }
}
