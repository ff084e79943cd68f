namespace Mobile.Domain.TrendBars
{
    /// <summary>
    /// Groups time frames by unit. Week and Month single out those frames; LargeTimeFrame covers
    /// any larger one.
    /// </summary>
    public enum TimeFrameType
    {
        MinutesTimeFrame = 0,
        /// <summary>
        /// Hours
        /// </summary>
        HoursTimeFrame = 1,
        /// <summary>
        /// Days
        /// </summary>
        DaysTimeFrame = 2,
        /// <summary>
        /// Weeks, months, year
        /// </summary>
        LargeTimeFrame = 3,
        Minute = MinutesTimeFrame,
        /// <summary>
        /// Weekly frames, told apart from the other large ones.
        /// </summary>
        Week = 4,
        /// <summary>
        /// Monthly frames, told apart from the other large ones.
        /// </summary>
        Month = 5
    }
}
