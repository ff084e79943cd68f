/*
 * Decides which price alerts a chart shows. An alert passes only while the chart's price-alerts
 * option is on and the alert's symbol equals the chart's symbol, which is captured once at
 * construction. Changes to the option are re-raised as Changed so listeners can apply the filter
 * again.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.PriceAlerts.Filter
{
    /// <summary>
    /// A new filter per dependency, since each one is tied to a single chart's symbol and option
    /// context.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, typeof(IChartPriceAlertFilter))]
    public class ChartPriceAlertFilter: IChartPriceAlertFilter
    {
        private readonly IThreadSafeContext<bool> _chartOptionContext;
        private readonly string _symbolName;

        public ChartPriceAlertFilter(IChartContext chartContext)
        {
            _symbolName = chartContext.SymbolName;
            _chartOptionContext = chartContext.ThreadSafeChartContext.ChartPriceAlertsOptionContext;

            _chartOptionContext.ChangedInMainThread += OnChartOptionContextValueChanged;
        }
        
        public bool MatchesTheFilter(IPriceAlert priceAlert)
        {
            // The option is checked first, so while it is off no alert matches, whatever its
            // symbol.
            return _chartOptionContext.MainThreadValue && priceAlert.SymbolName == _symbolName;
        }


        public event Action? Changed;
        
        private void OnChartOptionContextValueChanged()
        {
            Changed.Raise();
        }

        public void Dispose()
        {
            // Detaches from the shared option context, which would otherwise keep this filter
            // alive.
            _chartOptionContext.ChangedInMainThread -= OnChartOptionContextValueChanged;
        }
    }
}
