/*
 * A singleton factory that builds a new AlertConditionValueSource on each call for the given
 * symbol wrapper, alert and alert price source. Every source it makes shares the one calculation
 * service the factory received. Each returned source subscribes at once and keeps those
 * subscriptions until it is disposed.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    [Export(InstanceKind.Singleton, typeof(IAlertConditionValueSourceFactory))]
    public class AlertConditionValueSourceFactory : IAlertConditionValueSourceFactory
    {
        private readonly IPriceAlertConditionCalculationService _priceAlertConditionCalculationService;

        public AlertConditionValueSourceFactory(IPriceAlertConditionCalculationService priceAlertConditionCalculationService)
        {
            _priceAlertConditionCalculationService = priceAlertConditionCalculationService;
        }

        public IAlertConditionValueSource Create(IChartSymbolWrapper symbolWrapper, IPriceAlert priceAlert, IAlertPriceValueSource priceValueSource)
        {
            return new AlertConditionValueSource(symbolWrapper, priceAlert, priceValueSource, _priceAlertConditionCalculationService);
        }
    }
}
