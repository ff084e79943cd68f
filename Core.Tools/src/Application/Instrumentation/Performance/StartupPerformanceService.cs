namespace Core.Tools.Application.Instrumentation.Performance
{
    /// <summary>
    /// The measurer of the application's startup; it collects from first use until
    /// StopToCollectMeasuring.
    /// </summary>
    public static class StartupPerformanceService
    {
        public static readonly PerformanceMeasurer Instance = CreateStarted();

        private static PerformanceMeasurer CreateStarted()
        {
            var measurer = new PerformanceMeasurer();
            measurer.Start();
            return measurer;
        }
    }
}
