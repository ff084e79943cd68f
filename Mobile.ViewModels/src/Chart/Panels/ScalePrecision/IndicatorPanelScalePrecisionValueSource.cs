/*
 * Supplies the indicator panel's scale precision. It combines the current symbol's digits info
 * with the settings metadata of every indicator instance in the repository. Invalidate is
 * triggered whenever the UI-thread symbol is replaced or the instance collection changes.
 * CalculateValue gathers both inputs afresh each time.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.ScalePrecision
{
    [Export(InstanceKind.Singleton, "Chart", typeof(IIndicatorPanelScalePrecisionValueSource))]
    public class IndicatorPanelScalePrecisionValueSource : UIThreadValueSourceBase<int>, IIndicatorPanelScalePrecisionValueSource
    {
        private readonly IChartContext _chartContext;
        private readonly IScalePrecisionCalculator _scalePrecisionCalculator;
        private readonly IUIThreadIndicatorInstanceRepository _uiThreadIndicatorInstanceRepository;

        public IndicatorPanelScalePrecisionValueSource(IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository, IChartContext chartContext,
            IScalePrecisionCalculator scalePrecisionCalculator)
        {
            _uiThreadIndicatorInstanceRepository = uiThreadIndicatorInstanceRepository;
            _chartContext = chartContext;
            _scalePrecisionCalculator = scalePrecisionCalculator;
            _chartContext.SymbolWrapper.UIThreadReplaced += OnSymbolUIThreadReplaced;
            // Adding or removing indicators changes the metadata set, so the precision has to be
            // computed again.
            _uiThreadIndicatorInstanceRepository.Instances.Changed += Invalidate;
        }

        /// <summary>
        /// Both subscriptions are undone here. Otherwise the symbol wrapper and the repository
        /// would keep this instance reachable and would keep calling Invalidate on it.
        /// </summary>
        public override void Dispose()
        {
            _chartContext.SymbolWrapper.UIThreadReplaced -= OnSymbolUIThreadReplaced;
            _uiThreadIndicatorInstanceRepository.Instances.Changed -= Invalidate;
            base.Dispose();
        }

        private void OnSymbolUIThreadReplaced()
        {
            Invalidate();
        }

        protected override int CalculateValue()
        {
            // DigitsInfo is null when no symbol is set, and that null is passed on to the
            // calculator as it is.
            var symbol = _chartContext.SymbolWrapper.UIThreadSymbol?.DigitsInfo;

            var indicatorMetadataArray = _uiThreadIndicatorInstanceRepository.Instances.Select(i => i.Settings.Metadata).ToArray();
            return _scalePrecisionCalculator.GetScalePrecision(indicatorMetadataArray, symbol);
        }
    }
}
