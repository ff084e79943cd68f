/*
 * Supplies the main panel's scale precision from the current symbol's digits info alone. The value
 * is invalidated whenever the UI-thread symbol is replaced.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.ScalePrecision
{
    [Export(InstanceKind.Singleton, "Chart", typeof(IMainPanelScalePrecisionValueSource))]
    public class MainPanelScalePrecisionValueSource : UIThreadValueSourceBase<int>, IMainPanelScalePrecisionValueSource
    {
        private readonly IChartContext _chartContext;
        private readonly IScalePrecisionCalculator _scalePrecisionCalculator;

        public MainPanelScalePrecisionValueSource(IChartContext chartContext, IScalePrecisionCalculator scalePrecisionCalculator)
        {
            _chartContext = chartContext;
            _scalePrecisionCalculator = scalePrecisionCalculator;

            // The matching unsubscribe is in Dispose. The handler only calls Invalidate, so the
            // next value reflects the new symbol.
            _chartContext.SymbolWrapper.UIThreadReplaced += OnSymbolUIThreadReplaced;
        }

        private void OnSymbolUIThreadReplaced()
        {
            Invalidate();
        }

        protected override int CalculateValue()
        {
            var symbol = _chartContext.SymbolWrapper.UIThreadSymbol?.DigitsInfo;

            // A null DigitsInfo, when no symbol is set, is still passed on, and the calculator
            // decides the result.
            return _scalePrecisionCalculator.GetSymbolPrecisionOrFallback(symbol);
        }

        public override void Dispose()
        {
            _chartContext.SymbolWrapper.UIThreadReplaced -= OnSymbolUIThreadReplaced;
            base.Dispose();
        }
    }
}
