using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Connection.Tasks
{
    /// <summary>
    /// Turns the promise of a request into a task. The task ends with the promise: with its
    /// result when completed (the response cast to TResponse), cancelled when it is cancelled.
    /// </summary>
    public sealed class RequestAsTaskSenderAdapter : IRequestAsTaskSenderWithTimeout
    {
        private readonly IRequestAsPromiseSender _sender;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

        public RequestAsTaskSenderAdapter(IRequestAsPromiseSender sender, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _sender = sender;
            _timerFactory = timerFactory;
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken)
            where TResponse : class
        {
            return ToTask<TResponse>(_sender.SendRequestAsPromise(request, cancellationToken));
        }

        /// <summary>A request not answered within the timeout fails with a TimeoutError.</summary>
        public Task<RequestResult<TResponse>> SendRequestAsTaskWithTimeout<TResponse>(object request, TimeSpan timeout, CancellationToken cancellationToken)
            where TResponse : class
        {
            return ToTask<TResponse>(_sender.SendRequestAsPromise(request, cancellationToken).WrapWithTimeout(_timerFactory, timeout));
        }

        private static Task<RequestResult<TResponse>> ToTask<TResponse>(IPromise<PromiseResultWithResponse> promise)
            where TResponse : class
        {
            var completionSource = new TaskCompletionSource<RequestResult<TResponse>>();
            promise.Completed += result =>
                completionSource.TrySetResult(new RequestResult<TResponse>(result.Succeed, result.Response as TResponse, result.Error));
            promise.Cancelled += () => completionSource.TrySetCanceled();
            return completionSource.Task;
        }
    }
}
