namespace Core.Tools.Application.Instrumentation.Performance
{
    /// <summary>
    /// Thresholds in seconds for a performance report: measures at or above the critical and
    /// important times are marked, shorter than the minimum time are left out, and a measure's own
    /// time (without its children) is shown from the minimum own time.
    /// </summary>
    public class PerformanceReportConfiguration
    {
        public static readonly PerformanceReportConfiguration Default = new PerformanceReportConfiguration(0.1, 0.05, 0.005, 0.01);

        public PerformanceReportConfiguration(
            double criticalTimeInSeconds,
            double importantTimeInSeconds,
            double minTimeToShowInSeconds,
            double minOwnTimeToShowInSeconds)
        {
            CriticalTimeInSeconds = criticalTimeInSeconds;
            ImportantTimeInSeconds = importantTimeInSeconds;
            MinTimeToShowInSeconds = minTimeToShowInSeconds;
            MinOwnTimeToShowInSeconds = minOwnTimeToShowInSeconds;
        }

        public double CriticalTimeInSeconds { get; }
        public double ImportantTimeInSeconds { get; }
        public double MinTimeToShowInSeconds { get; }
        public double MinOwnTimeToShowInSeconds { get; }
    }
}
