namespace Mobile.Domain.TrendBars
{
    /// <summary>
    /// Groups time frames by unit. Weeks, months and years all fall under LargeTimeFrame.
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
        LargeTimeFrame = 3
    }
}
