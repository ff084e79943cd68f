/*
 * Overloads that forward to the full IThreadDispatcher.ExecuteAsync, filling in the priority and,
 * where none is given, the cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Core.Tools.Threading
{
    /// <summary>
    /// Short forms of IThreadDispatcher.ExecuteAsync: Middle priority and no cancellation unless
    /// given.
    /// </summary>
    public static class ThreadDispatcherExtensions
    {
        public static Task ExecuteAsync(
            this IThreadDispatcher dispatcher,
            Action actionToExecute,
            DispatcherPriority priority = DispatcherPriority.Middle,
            IPublicCancellationToken token = null)
        {
            // A null token becomes PublicCancellationToken.None, so the dispatcher always receives
            // a token object.
            return dispatcher.ExecuteAsync(actionToExecute, priority, token ?? PublicCancellationToken.None);
        }

        public static Task ExecuteAsync(this IThreadDispatcher dispatcher, Action actionToExecute, IPublicCancellationToken cancellationToken)
        {
            return dispatcher.ExecuteAsync(actionToExecute, DispatcherPriority.Middle, cancellationToken);
        }

        public static Task ExecuteAsync(this IThreadDispatcher dispatcher, Action actionToExecute, CancellationToken cancellationToken)
        {
            // Passes the raw CancellationToken to the dispatcher's overload that takes one,
            // without wrapping it in a PublicCancellationToken.
            return dispatcher.ExecuteAsync(actionToExecute, DispatcherPriority.Middle, cancellationToken);
        }
    }
}
