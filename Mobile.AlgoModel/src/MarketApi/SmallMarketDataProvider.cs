/*
 * Owns one chart source, created by the factory at construction, and every named outgoing series
 * it hands out. It disposes all of them together.
 */
using System;
using System.Collections.Generic;
using Mobile.AlgoModel.Indicator;
using Mobile.AlgoModel.MarketApi.IndicatorSeries;
using Mobile.Domain.ChartFrames;
using Mobile.Indicators.Internals;

namespace Mobile.AlgoModel.MarketApi
{
    /// <summary>
    /// The chart source of one indicator and the series its lines are written to.
    /// </summary>
    public sealed class SmallMarketDataProvider : ISmallMarketDataProvider
    {
        private readonly SmallChartSourceControllerFactory _factory;
        private readonly SmallChartSource _chartSource;
        /// <summary>
        /// Only named outgoing series are tracked, since those hold a frame subscription that
        /// Dispose must remove.
        /// </summary>
        private readonly List<OutgoingIndicatorSeries> _outgoingSeries = new List<OutgoingIndicatorSeries>();

        public SmallMarketDataProvider(string symbolName, ChartFramePeriod chartFramePeriod, SmallChartSourceControllerFactory factory)
        {
            _factory = factory;
            _chartSource = factory.CreateChartSource(symbolName, chartFramePeriod);
        }

        public ISmallChartSource BaseChartSource => _chartSource;

        /// <summary>
        /// The same chart source object also serves as BaseSeries.
        /// </summary>
        public MarketSeries BaseSeries => _chartSource;

        public DataSeries CreateOutgoingIndicatorSeries(string lineName, ISmallIndicatorWrapper indicatorWrapper)
        {
            var series = _factory.CreateOutgoingIndicatorSeries(lineName);
            _outgoingSeries.Add(series);
            return series;
        }

        public DataSeries CreateInternalOutgoingIndicatorSeries(ISmallIndicatorWrapper indicatorWrapper)
        {
            // Internal series are plain SmallIndicatorSeries with no frame subscription, so their
            // values are never sent and they need no disposal.
            return new SmallIndicatorSeries();
        }

        public void Dispose()
        {
            foreach (var series in _outgoingSeries)
            {
                series.Dispose();
            }
            _chartSource.Dispose();
        }
    }
}
