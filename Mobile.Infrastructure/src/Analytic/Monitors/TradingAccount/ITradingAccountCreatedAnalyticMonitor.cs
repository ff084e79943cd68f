/*
 * Has one parameterless Dispose method and inherits no other interface.
 */
namespace Mobile.Infrastructure.Analytic.Monitors.TradingAccount
{
    public interface ITradingAccountCreatedAnalyticMonitor
    {
        void Dispose();
    }
}
