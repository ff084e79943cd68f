using System;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Domain.Promises
{
    /// <summary>
    /// Runs the action on the thread pool. An action that throws completes the promise as failed,
    /// with the default value, and the exception is logged.
    /// </summary>
    public sealed class BackgroundPromiseExecutor : IBackgroundPromiseExecutor
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BackgroundPromiseExecutor));

        public IPromise<BackgroundPromiseResult<T>> ExecuteInThreadPool<T>(Func<T> action)
        {
            var promise = new Promise<BackgroundPromiseResult<T>>();
            Task.Run(() =>
            {
                try
                {
                    promise.RaiseCompleted(new BackgroundPromiseResult<T>(true, action()));
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                    promise.RaiseCompleted(new BackgroundPromiseResult<T>(false, default(T)));
                }
            });
            return promise;
        }
    }
}
