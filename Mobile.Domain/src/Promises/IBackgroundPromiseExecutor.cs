/*
 * Runs a function on the thread pool and returns a promise of its wrapped result.
 */
using System;

namespace Mobile.Domain.Promises
{
    public interface IBackgroundPromiseExecutor
    {
        IPromise<BackgroundPromiseResult<T>> ExecuteInThreadPool<T>(Func<T> action);
    }
}
