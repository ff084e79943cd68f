/*
 * Runs a command's can-execute check and its execute action on the main thread, and raises
 * CanExecuteChanged on the UI thread. CanExecute caches its answer in _currentCanExecuteValue.
 * After RaiseCanExecuteChanged clears _isCanExecuteSynchronized, the next CanExecute call
 * recomputes the value. On the main thread it does so directly. Elsewhere it returns the cached
 * value and posts UpdateCanExecuteValue to the main thread, which raises the event again only if
 * the value changed. ExecuteAsync posts the work to the main thread and returns a task that
 * ExecuteAsyncInternal completes; once Dispose sets _isDisposed, queued work returns without
 * acting.
 */
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Instrumentation.Threading;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
    public sealed class MobileMainThreadCommandDispatcher : MobileCommandDispatcherBase
    {
        private readonly Func<bool> _canExecuteFunc;
        private readonly ICurrentThreadIdProvider _currentThreadIdProvider;
        private readonly Action _executeAction;
        private readonly Func<Task> _executeAsyncAction;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMainThreadIdProvider _mainThreadIdProvider;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Last known can-execute result. It starts as the constructor's default, so callers off
        /// the main thread get an answer before the first main-thread calculation.
        /// </summary>
        private bool _currentCanExecuteValue;
        /// <summary>
        /// False until CanExecute has computed or scheduled a fresh value; RaiseCanExecuteChanged
        /// resets it so the next query recomputes.
        /// </summary>
        private bool _isCanExecuteSynchronized;
        private bool _isDisposed;

        public MobileMainThreadCommandDispatcher(object command, Func<bool> canExecuteFunc,
            Func<Task> executeAsyncFunc, bool defaultCanExecuteValueBeforeCalculationInMainThread,
            IUIThreadDispatcher uiThreadDispatcher, IMainThreadDispatcher mainThreadDispatcher,
            ICurrentThreadIdProvider currentThreadIdProvider, IMainThreadIdProvider mainThreadIdProvider)
            : this(command, canExecuteFunc, null, executeAsyncFunc, defaultCanExecuteValueBeforeCalculationInMainThread,
                uiThreadDispatcher, mainThreadDispatcher, currentThreadIdProvider, mainThreadIdProvider)
        {
        }

        public MobileMainThreadCommandDispatcher(object command, Func<bool> canExecuteFunc, Action executeAction,
            bool defaultCanExecuteValueBeforeCalculationInMainThread, IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher,
            ICurrentThreadIdProvider currentThreadIdProvider, IMainThreadIdProvider mainThreadIdProvider)
            : this(command, canExecuteFunc, executeAction, null, defaultCanExecuteValueBeforeCalculationInMainThread,
                uiThreadDispatcher, mainThreadDispatcher, currentThreadIdProvider, mainThreadIdProvider)
        {
            _executeAction = executeAction;
        }

        /// <summary>
        /// Shared by both public constructors, where one of executeFunc and executeAsyncFunc is
        /// null; ExecuteAsyncInternal uses that to pick the action to run.
        /// </summary>
        private MobileMainThreadCommandDispatcher(object command, Func<bool> canExecuteFunc, Action executeFunc,
            Func<Task> executeAsyncFunc, bool defaultCanExecuteValueBeforeCalculationInMainThread,
            IUIThreadDispatcher uiThreadDispatcher, IMainThreadDispatcher mainThreadDispatcher,
            ICurrentThreadIdProvider currentThreadIdProvider, IMainThreadIdProvider mainThreadIdProvider) : base(command)
        {
            _executeAsyncAction = executeAsyncFunc;
            _canExecuteFunc = canExecuteFunc;
            _executeAction = executeFunc;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _currentThreadIdProvider = currentThreadIdProvider;
            _mainThreadIdProvider = mainThreadIdProvider;
            _currentCanExecuteValue = defaultCanExecuteValueBeforeCalculationInMainThread;
        }

        /// <summary>
        /// True when the id from the main-thread provider equals the id of the calling thread.
        /// </summary>
        private bool IsCurrentThreadMain
        {
            get
            {
                var mainThreadId = _mainThreadIdProvider.MainThreadId;
                var currentThreadId = _currentThreadIdProvider.CurrentThreadId;

                return mainThreadId == currentThreadId;
            }
        }

        public override void RaiseCanExecuteChanged()
        {
            // Cleared before scheduling, so handlers reacting to the event call CanExecute and
            // start a fresh calculation instead of reading the stale cache.
            _isCanExecuteSynchronized = false;

            ScheduleRaiseCanExecuteChangedForUIThread();
        }

        private void ScheduleRaiseCanExecuteChangedForUIThread()
        {
            // Handlers run on the UI thread at normal priority with no cancellation; the disposed
            // check happens when the queued work runs, not when it is queued.
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (_isDisposed)
                {
                    return;
                }

                InvokeCanExecuteChangedHandlers();
            }, DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        public override bool CanExecute()
        {
            if (_isCanExecuteSynchronized)
            {
                return _currentCanExecuteValue;
            }

            // Set before the value is known, so repeated queries from other threads post at most
            // one update until the next RaiseCanExecuteChanged.
            _isCanExecuteSynchronized = true;

            if (IsCurrentThreadMain)
            {
                _currentCanExecuteValue = _canExecuteFunc();
            }
            else
            {
                // Off the main thread the predicate is not run here. This call returns the cached
                // or default value, and UpdateCanExecuteValue corrects it later. Example: with
                // default true and a predicate that yields false, a worker-thread call returns
                // true; the main-thread update then stores false and raises CanExecuteChanged.
                _mainThreadDispatcher.ExecuteAsync(UpdateCanExecuteValue, DispatcherPriority.Normal,
                    PublicCancellationToken.None);
            }

            return _currentCanExecuteValue;
        }

        /// <summary>
        /// Exceptions set on the returned task are rethrown here; because the method is async void,
        /// they go to the synchronization context rather than to the caller.
        /// </summary>
        public override async void Execute()
        {
            await ExecuteAsync();
        }

        public override Task ExecuteAsync()
        {
            // The returned task completes only after the posted work finishes on the main thread,
            // including any awaited async action.
            var taskCompletionSource = new TaskCompletionSource<bool>();

            _mainThreadDispatcher.ExecuteAsync(async () =>
                    await ExecuteAsyncInternal(taskCompletionSource), DispatcherPriority.Normal,
                PublicCancellationToken.None);

            return taskCompletionSource.Task;
        }

        private async Task ExecuteAsyncInternal(TaskCompletionSource<bool> taskCompletionSource)
        {
            try
            {
                if (_isDisposed)
                {
                    // A disposed dispatcher completes the task successfully without running
                    // anything.
                    taskCompletionSource.SetResult(true);
                    return;
                }

                // The predicate is checked again on the main thread at run time, because the
                // cached value may be stale.
                if (_canExecuteFunc())
                {
                    if (_executeAction != null)
                    {
                        _executeAction();
                    }
                    else if (_executeAsyncAction != null)
                    {
                        await _executeAsyncAction();
                    }
                }
                else
                {
                    // When execution is refused, handlers are told to query again so the UI can
                    // update; the task still completes successfully.
                    RaiseCanExecuteChanged();
                }

                taskCompletionSource.SetResult(true);
            }
            catch (Exception e)
            {
                // An exception from the predicate or either action faults the returned task
                // instead of escaping on the main thread.
                taskCompletionSource.SetException(e);
            }
        }

        private void UpdateCanExecuteValue()
        {
            if (_isDisposed)
            {
                return;
            }

            var canExecute = _canExecuteFunc();
            // No event when the value is unchanged, so the UI is not refreshed for nothing.
            if (canExecute == _currentCanExecuteValue)
            {
                return;
            }

            _currentCanExecuteValue = canExecute;

            ScheduleRaiseCanExecuteChangedForUIThread();
        }

        public override void Dispose()
        {
            // Checked by all queued work, so callbacks that run after disposal do nothing.
            _isDisposed = true;

            base.Dispose();
        }
    }
}
