using System;
using Mobile.Domain.ChartFrames;
using Mobile.Indicators.Internals;

namespace Mobile.AlgoModel.MarketApi
{
    /// <summary>
    /// The bars an indicator is calculated on, on the indicator side.
    /// </summary>
    public interface ISmallChartSource : MarketSeries
    {
        string SymbolName { get; }

        ChartFramePeriod TimeFrame { get; }

        int Count { get; }

        /// <summary>Raised with the first bar index whose data changed.</summary>
        event Action<int> DataChanged;

        /// <summary>Makes the series look count bars long while one bar is calculated.</summary>
        void LimitCount(int count);

        void ResetLimitCount(int count);

        void RegisterIncomingIndicatorSeries(string seriesIdentity);

        DataSeries GetDataSeriesByIdentity(string seriesIdentity);
    }
}
