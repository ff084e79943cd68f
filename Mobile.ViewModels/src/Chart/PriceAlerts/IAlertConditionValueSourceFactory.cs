/*
 * Creates the condition value source for one price alert from the chart symbol wrapper and the
 * alert's price value source.
 */
using Mobile.Domain.CId.EmailAlerts;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IAlertConditionValueSourceFactory
    {
        IAlertConditionValueSource Create(IChartSymbolWrapper symbolWrapper, IPriceAlert priceAlert, IAlertPriceValueSource priceValueSource);
    }
}
