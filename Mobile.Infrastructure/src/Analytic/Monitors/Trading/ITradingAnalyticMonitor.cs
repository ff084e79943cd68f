/*
 * Only member is Dispose; the interface does not extend IDisposable.
 */
namespace Mobile.Infrastructure.Analytic.Monitors.Trading
{
    public interface ITradingAnalyticMonitor
    {
        void Dispose();
    }
}
