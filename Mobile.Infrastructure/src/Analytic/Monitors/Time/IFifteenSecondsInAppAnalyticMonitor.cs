/*
 * Declares a single Dispose method rather than inheriting IDisposable.
 */
namespace Mobile.Infrastructure.Analytic.Monitors.Time
{
    public interface IFifteenSecondsInAppAnalyticMonitor
    {
        void Dispose();
    }
}
