/*
 * Wraps a history request in a promise that repeats the request while the server answers with
 * DataLimitation. Begin starts the first attempt through the factory. Each completed attempt
 * either schedules a retry whose Retry event calls StartAttempt again, or reports the outcome to
 * the previous retry and completes this promise with that attempt's result. Cancelling cancels the
 * pending retry.
 */
using System.Threading;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.ChartSource.RangeBars;
using Mobile.Infrastructure.Server.Repositories.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.FrequencyLimit
{
    /// <summary>
    /// Runs a history request and, while the server refuses it for its frequency, asks again
    /// after the scheduler's delay; any other result completes the promise.
    /// </summary>
    public sealed class GetHistoryBarsExecutablePromiseWithRetry<T> :
        ExecutablePromiseBase<ChartSourceWithLiveDataPromiseResult<T>>,
        IGetHistoricalDataFromServerPromise<ChartSourceWithLiveDataPromiseResult<T>>
    {
        private readonly IGetHistoryBarsPromiseFactory<T> _promiseFactory;
        private readonly IGetBarsHistoryPromiseRetryScheduler _retryScheduler;
        private IScheduledRetry _scheduledRetry;

        public GetHistoryBarsExecutablePromiseWithRetry(CancellationToken cancellationToken,
            IGetHistoryBarsPromiseFactory<T> promiseFactory, IGetBarsHistoryPromiseRetryScheduler retryScheduler)
            : base(cancellationToken)
        {
            _promiseFactory = promiseFactory;
            _retryScheduler = retryScheduler;
        }

        public override IPromise<ChartSourceWithLiveDataPromiseResult<T>> Begin()
        {
            StartAttempt();
            return this;
        }

        private void StartAttempt()
        {
            // A retry timer can fire after cancellation or completion; no new request is sent
            // then.
            if (IsCompleted)
                return;

            _promiseFactory.Create().OnCompleted(OnAttemptCompleted);
        }

        private void OnAttemptCompleted(ChartSourceWithLiveDataPromiseResult<T> result)
        {
            if (IsCompleted)
                return;

            // The previous retry is taken out first so it is signalled at most once, whichever
            // branch runs.
            var previousRetry = _scheduledRetry;
            _scheduledRetry = null;

            if (!result.Succeed && result.Error == ChartSourceErrorType.DataLimitation)
            {
                // Reporting it as failed keeps the scheduler's grown delay, so the next retry
                // waits longer.
                previousRetry?.SignalFailed(ChartSourceErrorType.DataLimitation);
                _scheduledRetry = _retryScheduler.ScheduleRetry();
                _scheduledRetry.Retry += StartAttempt;
                return;
            }

            // A non-null Error is passed on; a failed result with no error counts as Unknown.
            if (result.Succeed)
                previousRetry?.SignalSucceeded();
            else
                previousRetry?.SignalFailed(result.Error ?? ChartSourceErrorType.Unknown);

            RaiseCompleted(result);
        }

        protected override void OnCancelled()
        {
            _scheduledRetry?.Cancel();
            _scheduledRetry = null;
        }
    }
}
