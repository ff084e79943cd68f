/*
 * Dispatcher that does all its work on the calling thread. CanExecute calls the predicate on every
 * query with no caching, RaiseCanExecuteChanged invokes handlers at once, and ExecuteAsync runs
 * whichever action the constructor received.
 */
using Core.Container.Attributes;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
    public class SingleThreadMobileCommandDispatcher : MobileCommandDispatcherBase
    {
        private readonly Func<bool> _canExecuteFunc;
        private readonly Action _executeAction;
        private readonly Func<Task> _executeAsyncAction;

        public SingleThreadMobileCommandDispatcher(object command, Func<bool> canExecuteFunc, Action executeAction) :
            base(command)
        {
            _canExecuteFunc = canExecuteFunc;
            _executeAction = executeAction;
        }

        public SingleThreadMobileCommandDispatcher(object command, Func<bool> canExecuteFunc,
            Func<Task> executeAsyncAction) : base(command)
        {
            _canExecuteFunc = canExecuteFunc;
            _executeAsyncAction = executeAsyncAction;
        }

        public override void RaiseCanExecuteChanged()
        {
            // Handlers run synchronously on the caller's thread, unlike
            // MobileMainThreadCommandDispatcher, which posts them to the UI thread.
            InvokeCanExecuteChangedHandlers();
        }

        public override bool CanExecute()
        {
            return _canExecuteFunc();
        }

        public override async void Execute()
        {
            await ExecuteAsync();
        }

        /// <summary>
        /// The predicate is not checked before the action runs. If both actions are null this
        /// throws InvalidOperationException, which faults the returned task and, when called
        /// through Execute, is rethrown from an async void method.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            if (_executeAction != null)
            {
                _executeAction();
            }
            else if (_executeAsyncAction != null)
            {
                await _executeAsyncAction();
            }
            else
            {
                throw new InvalidOperationException("Actions are not set");
            }
        }
    }
}
