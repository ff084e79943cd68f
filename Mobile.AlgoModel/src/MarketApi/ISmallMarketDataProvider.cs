/*
 * Market data provider that also exposes its base chart source and creates the series an indicator
 * wrapper writes to, either a named outgoing line or an internal one.
 */
using System;
using Mobile.AlgoModel.Indicator;
using Mobile.Indicators.Interfaces;
using Mobile.Indicators.Internals;

namespace Mobile.AlgoModel.MarketApi
{
    public interface ISmallMarketDataProvider : IMarketDataProvider, IDisposable
    {
        ISmallChartSource BaseChartSource { get; }

        DataSeries CreateOutgoingIndicatorSeries(string lineName, ISmallIndicatorWrapper indicatorWrapper);

        DataSeries CreateInternalOutgoingIndicatorSeries(ISmallIndicatorWrapper indicatorWrapper);
    }
}
