/*
 * Runs actions on the single thread behind an IThreadExecutor, either inline when the caller is
 * already on that thread or by posting them to it. Immediate-priority work is posted straight to
 * the executor. Other priorities go into a shared priority queue that one self-rescheduling
 * RunNext chain drains, and _isRunning with _syncObject keeps that chain unique. Each posted
 * action is wrapped by the cancelable action factory so that a canceled token skips it, and
 * callers await the wrapper's Task. Scheduled, Started and Finished bracket the actions for
 * observers such as activity monitors.
 */
namespace Mobile.Infrastructure.Threading
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Core.Tools.Callbacks;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Core.Tools.Threading;
    using Mobile.Infrastructure.Threading.Priorities;
    using Mobile.ViewModels.Instrumentation.Threading;

    /// <summary>
    /// Execute received actions on the same thread.
    /// </summary>
    public abstract class MobileThreadDispatcher : IMobileThreadDispatcher
    {
        #region Instance Fields

        private readonly ICancelableActionFactory _cancelableActionFactory;
        private readonly IThreadExecutor _threadExecutor;

        /// <summary>
        /// Set when a drain chain starts and cleared only when RunNext finds the queue empty. It is
        /// read and written only under _syncObject, so each enqueue either joins the running chain
        /// or starts a new one.
        /// </summary>
        private bool _isRunning;
        private readonly PriorityQueue<ICancelableActionWithTask> _queue = new PriorityQueue<ICancelableActionWithTask>();
        private readonly object _syncObject = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MobileThreadDispatcher"/> class.
        /// </summary>
        /// <param name="threadExecutor">Thread executor.</param>
        /// <param name="cancelableActionFactory">Factory for cancelable action.</param>
        protected MobileThreadDispatcher(IThreadExecutor threadExecutor, ICancelableActionFactory cancelableActionFactory)
        {
            _threadExecutor = threadExecutor;
            _cancelableActionFactory = cancelableActionFactory;
        }

        #endregion

        #region Properties

        /// <summary>
        /// False while the executor reports no thread ID, so until its thread is known every call
        /// is posted rather than run inline.
        /// </summary>
        private bool CanExecuteSynchronously => _threadExecutor.ThreadId.HasValue
                                                && _threadExecutor.ThreadId == Thread.CurrentThread.ManagedThreadId;

        #endregion

        #region IMobileThreadDispatcher Members

        /// <inheritdoc/>
        public async Task ExecuteAsync(
            Action actionToExecute,
            DispatcherPriority priority,
            CancellationToken cancellationToken)
        {
            await ExecuteInternalAsync(actionToExecute, priority, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task ExecuteAsync(
            Action actionToExecute,
            DispatcherPriority priority,
            IPublicCancellationToken cancellationToken)
        {
            await ExecuteInternalAsync(actionToExecute, priority, cancellationToken.SystemThreadingToken);
        }

        /// <inheritdoc/>
        public Task TryExecuteSyncOrSchedule(Action actionToExecute, IPublicCancellationToken cancellationToken)
        {
            // Uses Immediate priority, so when the caller is off the executor's thread the action
            // skips the queue and goes straight to the executor.
            return TryExecuteSyncOrSchedule(actionToExecute, DispatcherPriority.Immediate, cancellationToken.SystemThreadingToken);
        }

        /// <inheritdoc />
        public Task TryExecuteSyncOrSchedule(
            Action actionToExecute,
            DispatcherPriority priority,
            CancellationToken cancellationToken)
        {
            // Off the executor's thread, the action is scheduled and the returned task completes
            // with it.
            if (!CanExecuteSynchronously)
            {
                return ExecuteInternalAsync(actionToExecute, priority, cancellationToken);
            }

            // On the executor's thread the action runs inline without the cancelable wrapper, so
            // the token is not checked and Scheduled is not raised on this path. The returned task
            // is already complete.
            Started.Raise(priority, actionToExecute);
            actionToExecute();
            Finished.Raise(priority);

            return Task.CompletedTask;
        }

        #endregion

        #region IThreadDispatcherEvents Members

        /// <inheritdoc />
        public event Action<DispatcherPriority> Scheduled;

        /// <inheritdoc />
        public event Action<DispatcherPriority, Action> Started;

        /// <inheritdoc />
        public event Action<DispatcherPriority> Finished;

        #endregion

        #region Methods

        private async Task ExecuteInternalAsync(
            Action actionToExecute,
            DispatcherPriority priority,
            CancellationToken cancellationToken)
        {
            // Scheduled fires on the calling thread, before the action is posted or queued.
            Scheduled.Raise(priority);
            var cancelableAction = _cancelableActionFactory.Create(actionToExecute, cancellationToken);

            // Immediate actions are not ordered against queued ones. They run in whatever order
            // the executor runs its posted callbacks.
            if (priority == DispatcherPriority.Immediate)
            {
                _threadExecutor.Execute(() =>
                {
                    Started.Raise(priority, actionToExecute);
                    cancelableAction.ExecuteIfNotCanceled();
                    Finished.Raise(priority);
                });
            }
            else
            {
                lock (_syncObject)
                {
                    // The queue and the flag change together under the lock, so a call that
                    // arrives while a chain is active only enqueues.
                    _queue.Enqueue(cancelableAction, priority);

                    if (!_isRunning)
                    {
                        _isRunning = true;
                        RunNext();
                    }
                }
            }

            // Completes when the wrapper's Task completes, after the action has run or has been
            // skipped because of cancellation.
            await cancelableAction.Task;
        }

        private void RunNext()
        {
            // Each pass takes at most one item, so queued actions run one per executor callback
            // and Immediate posts can interleave between them.
            _threadExecutor.Execute(() =>
            {
                ICancelableActionWithTask cancelableAction = null;
                var prioirity = default(DispatcherPriority);

                lock (_syncObject)
                {
                    if (_queue.Count > 0)
                    {
                        cancelableAction = _queue.Dequeue(out prioirity);
                    }
                    else
                    {
                        // Cleared under the same lock as the empty check, so an enqueuer that
                        // takes the lock afterwards sees false and starts a fresh chain.
                        _isRunning = false;
                    }
                }

                if (cancelableAction == null)
                {
                    return;
                }

                Started.Raise(prioirity, cancelableAction.Action);
                cancelableAction.ExecuteIfNotCanceled();
                Finished.Raise(prioirity);

                // The next pass is scheduled only after this action has finished. The chain ends
                // when a pass finds the queue empty.
                RunNext();
            });
        }

        /// <summary>
        /// Executes action synchronously.
        /// </summary>
        /// <param name="actionToExecute">Action to execute</param>
        public virtual void ExecuteBlocking(Action actionToExecute)
        {
            // Uses CancellationToken.None, so this action is never skipped.
            var cancelableAction = _cancelableActionFactory.Create(actionToExecute, CancellationToken.None);
            Started.Raise(DispatcherPriority.Immediate, actionToExecute);

            // On the executor's thread the action runs inline, because waiting there for a posted
            // callback could block the thread that has to run it.
            if (CanExecuteSynchronously)
            {
                cancelableAction.ExecuteIfNotCanceled();
            }
            else
            {
                _threadExecutor.Execute(() =>
                {
                    cancelableAction.ExecuteIfNotCanceled();
                });

                // Blocks the calling thread until the posted action completes on the executor's
                // thread.
                cancelableAction.Task.Wait();
            }

            Finished.Raise(DispatcherPriority.Immediate);
        }

        #endregion
    }
}
