using System;
using Mobile.Indicators.Internals;

namespace Mobile.AlgoModel.MarketApi.IndicatorSeries
{
    /// <summary>
    /// An indicator series that other indicators read; Changed gives the first changed index.
    /// </summary>
    public interface ISmallIndicatorSeriesBase : DataSeries
    {
        event Action<ISmallIndicatorSeriesBase, int> Changed;
    }
}
