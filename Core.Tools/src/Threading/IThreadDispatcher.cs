using System.Threading;
using System.Threading.Tasks;

using IPublicCancellationToken = Core.Tools.Cancellation.IPublicCancellationToken;

namespace Core.Tools.Threading
{
    /// <summary>
    /// Dispatcher object that is associated with a thread on which it was created (for instance, 
    /// dispatcher of the main thread, or dispatcher of some UI widget), and allows 
    /// to delegate a task to be performed to that thread.
    /// </summary>
    public interface IThreadDispatcher
    {
        /// <summary>
        /// Delegates execution of the given function to the main thread
        /// </summary>
        Task ExecuteAsync(
            global::System.Action actionToExecute,
            DispatcherPriority priority,
            CancellationToken cancellationToken);

        /// <summary>
        /// Overload taking the wrapper token, so canceling it also drops the queued action.
        /// </summary>
        Task ExecuteAsync(
            global::System.Action actionToExecute,
            DispatcherPriority priority,
            IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Runs at once when already on the dispatcher's thread; otherwise queues the action, and
        /// the task completes when it has run.
        /// </summary>
        Task TryExecuteSyncOrSchedule(
            global::System.Action actionToExecute,
            IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Same as above with an explicit priority and a system token.
        /// </summary>
        Task TryExecuteSyncOrSchedule(
            global::System.Action actionToExecute,
            DispatcherPriority priority,
            CancellationToken cancellationToken);
    }
}
