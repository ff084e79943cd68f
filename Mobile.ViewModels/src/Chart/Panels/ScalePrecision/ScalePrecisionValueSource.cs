/*
 * Supplies the chart's scale precision as a UI-thread value, computed from the current symbol's
 * digits and the metadata of every indicator instance. The constructor subscribes to symbol
 * replacement and to changes in the indicator instances; both call the base's Invalidate, so the
 * value is produced again through CalculateValue. Dispose removes both handlers before disposing
 * the base.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;
using static Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Chart.Panels.ScalePrecision
{
    [Export(Private, "Chart", typeof(IScalePrecisionValueSource))]
    public class ScalePrecisionValueSource : UIThreadValueSourceBase<int>, IScalePrecisionValueSource
    {
        private readonly IChartContext _chartContext;
        private readonly IScalePrecisionCalculator _scalePrecisionCalculator;
        private readonly IUIThreadIndicatorInstanceRepository _uiThreadIndicatorInstanceRepository;

        public ScalePrecisionValueSource(IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository, IChartContext chartContext,
            IScalePrecisionCalculator scalePrecisionCalculator)
        {
            _uiThreadIndicatorInstanceRepository = uiThreadIndicatorInstanceRepository;
            _chartContext = chartContext;
            _scalePrecisionCalculator = scalePrecisionCalculator;
            _chartContext.SymbolWrapper.UIThreadReplaced += OnSymbolUIThreadReplaced;
            _uiThreadIndicatorInstanceRepository.Instances.Changed += Invalidate;
        }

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
            // DigitsInfo is null while no symbol is loaded, and the calculator receives that null
            // as is.
            DigitsInfo? digitsInfo = _chartContext.SymbolWrapper.UIThreadSymbol?.DigitsInfo;

            // Only each instance's metadata is passed on, snapshotted into an array; with no
            // indicators the array is empty.
            var indicators = _uiThreadIndicatorInstanceRepository.Instances
                                                                 .Select(i => i.Settings.Metadata)
                                                                 .ToArray();

            return _scalePrecisionCalculator.GetScalePrecision(indicators, digitsInfo);
        }
    }
}
