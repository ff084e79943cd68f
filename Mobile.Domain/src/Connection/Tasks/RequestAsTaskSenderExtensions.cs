/*
 * Bridges cancellation types and promises to task-based sending. One overload converts the app's
 * public token into a system token. The other runs a promise request under a linked token that
 * also fires after the timeout, and completes a TaskCompletionSource from whichever promise event
 * arrives first: Completed or Cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Connection.Tasks
{
    public static class RequestAsTaskSenderExtensions
    {
        public static Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(this IRequestAsTaskSender sender, object request, IPublicCancellationToken cancellationToken)
            where TResponse : class
        {
            // A null public token sends with CancellationToken.None, so the caller cannot cancel
            // that request.
            return sender.SendRequestAsTask<TResponse>(request, cancellationToken?.SystemThreadingToken ?? CancellationToken.None);
        }

        /// <summary>
        /// Sends through a promise sender; a request not answered within the timeout ends as a
        /// failed result, while cancellation by the token cancels the task.
        /// </summary>
        public static Task<RequestResult<TResponse>> SendRequestAsTaskWithTimeout<TResponse>(this IRequestAsPromiseSender sender,
            object request, System.TimeSpan timeout, CancellationToken cancellationToken)
            where TResponse : class
        {
            // The linked source is cancelled either by the caller's token or by CancelAfter. With
            // a 10 s timeout and no caller cancel, the promise sees cancellation at 10 s.
            var timeoutSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            timeoutSource.CancelAfter(timeout);
            var completionSource = new TaskCompletionSource<RequestResult<TResponse>>();
            var promise = sender.SendRequestAsPromise(request, timeoutSource.Token);
            promise.Completed += result =>
            {
                // Disposed in each handler, so the timer behind CancelAfter is released once the
                // promise ends.
                timeoutSource.Dispose();
                // A response of a type other than TResponse becomes null through as, while Succeed
                // and Error pass through; TrySetResult ignores any later second completion.
                completionSource.TrySetResult(new RequestResult<TResponse>(result.Succeed, result.Response as TResponse, result.Error));
            };
            promise.Cancelled += () =>
            {
                timeoutSource.Dispose();
                // Separates the two cancel sources: only the caller's own token marks caller
                // cancellation, and anything else means the timeout fired.
                if (cancellationToken.IsCancellationRequested)
                    completionSource.TrySetCanceled(cancellationToken);
                else
                    completionSource.TrySetResult(new RequestResult<TResponse>(false, null, new TimeoutError()));
            };
            return completionSource.Task;
        }
    }
}
