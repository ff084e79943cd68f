/*
 * Adapts a plain function into the factory the retrying promise uses, calling the function once
 * per Create so every attempt gets the request promise the function builds at that moment.
 */
using System;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.ChartSource.FrequencyLimit
{
    /// <summary>Makes each attempt's history request from the given function.</summary>
    public sealed class GetHistoryBarsPromiseFactoryWrapper<T> : IGetHistoryBarsPromiseFactory<T>
    {
        private readonly Func<IPromise<ChartSourceWithLiveDataPromiseResult<T>>> _create;

        public GetHistoryBarsPromiseFactoryWrapper(Func<IPromise<ChartSourceWithLiveDataPromiseResult<T>>> create)
        {
            _create = create;
        }

        public IPromise<ChartSourceWithLiveDataPromiseResult<T>> Create()
        {
            return _create();
        }
    }
}
