/*
 * Declares a factory that creates promises of history bars with live data. A second namespace
 * declares an aggregation result that flags whether a new bar began.
 */
using Mobile.Domain.Promises;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.ChartSource.FrequencyLimit
{
    public interface IGetHistoryBarsPromiseFactory<T>
    {
        IPromise<ChartSourceWithLiveDataPromiseResult<T>> Create();
    }
}

namespace Mobile.Infrastructure.Server.ChartSource
{
    public interface IAggregateResult
    {
        bool IsNewBar { get; }

        Domain.ChartSource.TrendBarsSourceData Result { get; }
    }
}
