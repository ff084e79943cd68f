/*
 * Contract with one parameterless Dispose method and no base interface.
 */
namespace Mobile.Infrastructure.Analytic.Monitors.Identification
{
    public interface IAnalyticIdentificationMonitor
    {
        void Dispose();
    }
}
