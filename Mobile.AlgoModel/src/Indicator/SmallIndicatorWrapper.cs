/*
 * Wraps one indicator instance around a chart source and recalculates it bar by bar, redoing only
 * what changed. The constructor builds the indicator through the activator, gives it the chart's
 * symbol, time frame and providers, and assigns its output series by reflection. It then
 * subscribes to chart data changes, to the Changed events of any indicator series passed as
 * parameters, and to quote updates. Each of these can only lower `_dataChangedStartIndex`.
 * `Calculate` reruns the indicator from that index or from the end of the last pass, whichever is
 * lower, and `Dispose` removes the three subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.AlgoModel.MarketApi;
using Mobile.AlgoModel.Metadata;
using Mobile.AlgoModel.MarketApi.IndicatorSeries;
using Mobile.AlgoModel.SymbolsApi.Small;
using Mobile.Indicators.Attributes;
using Mobile.Indicators.Internals;
using Mobile.Indicators.SymbolsAPI;

namespace Mobile.AlgoModel.Indicator
{
    public class SmallIndicatorWrapper : ISmallIndicatorWrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SmallIndicatorWrapper");
        private readonly AlgoContext _algoContext;
        /// <summary>
        /// Holds only the parameter values that are indicator series, so that a change in an input
        /// indicator marks this one for recalculation.
        /// </summary>
        private readonly ISmallIndicatorSeriesBase[] _incomingIndicatorSeries;
        /// <summary>
        /// Holds the chart count seen at the start of the last completed pass, so bars below it are
        /// already calculated.
        /// </summary>
        private int _calculatedCount;
        /// <summary>
        /// Holds the lowest bar index changed since the last pass. After each pass it is raised to
        /// `_calculatedCount`, and the change handlers can only lower it.
        /// </summary>
        private int _dataChangedStartIndex; // inclusive
        /// <summary>
        /// Set for the duration of `CalculateInternal`, so a call to `Calculate` made during a pass
        /// returns at once.
        /// </summary>
        private bool _isCalculating;

        public SmallIndicatorWrapper(
            ISmallChartSource chartSource,
            Type clrIndicatorType,
            Dictionary<string, object> parameterValues,
            AlgoContext algoContext,
            IAlgoActivator algoActivator,
            bool isRootIndicator)
        {
            _algoContext = algoContext;
            ChartSource = chartSource;

            Indicator = CreateIndicatorInternal(clrIndicatorType,
                                                parameterValues,
                                                _algoContext,
                                                algoActivator,
                                                isRootIndicator);

            _incomingIndicatorSeries = parameterValues.Values.OfType<ISmallIndicatorSeriesBase>().ToArray();

            // Both indexes start at zero, so the first `Calculate` covers every bar from 0.
            _dataChangedStartIndex = 0;
            _calculatedCount = 0;
            _isCalculating = false;

            ChartSource.DataChanged += UpdateChangedStartIndex;
            foreach (var indicatorSeries in _incomingIndicatorSeries) {
                indicatorSeries.Changed += OnChartSourceDataChanged;
            }

            // A quote update marks only the last bar as changed; see
            // `OnSymbolsObserverQuotesUpdated`.
            _algoContext.SymbolsObserver.QuotesUpdated += OnSymbolsObserverQuotesUpdated;
        }

        private void OnSymbolsObserverQuotesUpdated(string _)
        {
            // A new quote affects the latest bar, so recalculation restarts at Count - 1, for
            // example 99 when there are 100 bars. With an empty chart this passes -1, which
            // `UpdateChangedStartIndex` ignores.
            UpdateChangedStartIndex(ChartSource.Count - 1);
        }

        private void OnChartSourceDataChanged(ISmallIndicatorSeriesBase _, int changeStartIndex)
        {
            UpdateChangedStartIndex(changeStartIndex);
        }

        public ISmallChartSource ChartSource { get; }
        public Mobile.Indicators.Interfaces.Indicator Indicator { get; }

        public void Initialize()
        {
            Indicator.InitializeInternal();
        }

        public void Calculate()
        {
            if (_isCalculating) {
                return;
            }

            // For example, with 100 bars calculated and a change reported at 95, the pass starts
            // at 95. If there was no change and the chart grew to 102, the start index was raised
            // to 100, so the pass starts at 100 and covers only bars 100 and 101.
            var startIndex = Math.Min(_dataChangedStartIndex, _calculatedCount);
            if (startIndex < 0) {
                _logger.Info($"Negative starting index, data changed start index {_dataChangedStartIndex}, calculated count {_calculatedCount}");
                _logger.Error("Start index is negative");
            }

            // The result is the chart count captured when the pass began, not the last bar index.
            _calculatedCount = CalculateInternal(startIndex);
            if (_calculatedCount < 0) {
                _logger.Error("Calculated count became negative");
            }

            // For example, a change at 95 followed by a pass over 102 bars moves the index to 102.
            // The next pass then starts at the end unless a change handler lowers it again.
            if (_dataChangedStartIndex < _calculatedCount) {
                _dataChangedStartIndex = _calculatedCount;
            }
        }

        /// <summary>
        /// Calculates bars from `startIndex` up to the current chart count and returns that count.
        /// </summary>
        private int CalculateInternal(int startIndex)
        {
            var count = ChartSource.Count;
            _isCalculating = true;

            if (count < 0) {
                _logger.Info($"Chart source count {count}");
                _logger.Error("Negative start index");
            }

            try {
                // Before each bar is calculated, the chart source is limited to bar + 1 items. For
                // example, bar 5 is calculated with 6 items visible.
                for (var bar = startIndex; bar < count; ++bar) {
                    ChartSource.LimitCount(bar + 1);
                    Indicator.CalculateInternal(bar);
                }

                return count;
            }
            finally {
                // Runs even when the indicator throws. It restores the full count, and it clears
                // `_isCalculating`, which would otherwise make every later `Calculate` return
                // without doing anything.
                ChartSource.ResetLimitCount(count);
                _isCalculating = false;
            }
        }

        /// <summary>
        /// Only moves the start index down and ignores negative indexes. For example, with the
        /// index at 100, a change at 97 sets it to 97, while a change at 120 leaves it at 100.
        /// </summary>
        private void UpdateChangedStartIndex(int changeStartIndex)
        {
            if (changeStartIndex < 0) {
                return;
            }

            if (changeStartIndex < _dataChangedStartIndex) {
                _dataChangedStartIndex = changeStartIndex;
            }
        }

        private Mobile.Indicators.Interfaces.Indicator CreateIndicatorInternal(
            Type clrIndicatorType,
            Dictionary<string, object> parameterValues,
            AlgoContext algoContext,
            IAlgoActivator algoActivator,
            bool isRootIndicator)
        {
            // The indicator is configured from this wrapper's chart source. Its `Indicators`
            // accessor is built over the same chart source and context.
            var indicator = algoActivator.CreateIndicator(clrIndicatorType, parameterValues);
            indicator.SymbolName = ChartSource.SymbolName;
            indicator.TimeFrame = ChartSource.TimeFrame;
            indicator.Indicators = new SmallIndicatorAccessor(ChartSource, algoContext);
            indicator.SymbolsProvider = algoContext.SymbolsProvider;
            indicator.MarketDataProvider = algoContext.MarketDataProvider;

            InitializeOutgoingIndicatorSeries(indicator,
                                              clrIndicatorType,
                                              algoContext,
                                              algoActivator,
                                              isRootIndicator);

            return indicator;
        }

        private void InitializeOutgoingIndicatorSeries(Mobile.Indicators.Interfaces.Indicator indicator, Type clrIndicatorType, AlgoContext algoContext, IAlgoActivator algoActivator, bool isRootIndicator)
        {
            // Only properties of type `DataSeries` that carry an `OutputAttribute` receive a
            // series. A root wrapper creates a named outgoing series from the attribute's Name,
            // and a nested wrapper creates an internal one. Both kinds are created with this
            // wrapper.
            var propertyInfos = RuntimeReflectionExtensions.GetRuntimeProperties(clrIndicatorType);
            foreach (var propertyInfo in propertyInfos)
            {
                var isDataSeriesProperty = propertyInfo?.PropertyType == typeof(Mobile.Indicators.Internals.DataSeries);
                if (!isDataSeriesProperty)
                {
                    continue;
                }

                // `SingleOrDefault` throws if a property carries more than one `OutputAttribute`.
                // Inherited attributes are not searched.
                var attribute = propertyInfo.GetCustomAttributes(typeof(OutputAttribute), false).SingleOrDefault() as OutputAttribute;
                if (attribute == null)
                {
                    continue;
                }

                var outgoingIndicatorSeries = isRootIndicator
                                                  ? algoContext.MarketDataProvider.CreateOutgoingIndicatorSeries(attribute.Name, this)
                                                  : algoContext.MarketDataProvider.CreateInternalOutgoingIndicatorSeries(this);

                // The series is assigned by property name through the activator.
                algoActivator.SetProperty(indicator, propertyInfo.Name, outgoingIndicatorSeries);
            }

        }

        /// <summary>
        /// Detaches the handlers attached in the constructor. The indicator and its output series
        /// are left as they are.
        /// </summary>
        public void Dispose()
        {
            ChartSource.DataChanged -= UpdateChangedStartIndex;
            foreach (var indicatorSeries in _incomingIndicatorSeries) {
                indicatorSeries.Changed -= OnChartSourceDataChanged;
            }

            _algoContext.SymbolsObserver.QuotesUpdated -= OnSymbolsObserverQuotesUpdated;
        }
    }
}
