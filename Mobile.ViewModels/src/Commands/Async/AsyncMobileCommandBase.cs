/*
 * Base for parameterless asynchronous commands: execution, the can-execute check, change
 * notifications and disposal are all handed to a dispatcher that the shared factory builds in the
 * constructor. Subclasses supply ExecuteForMainThread and may override CanExecuteForMainThread,
 * and the dispatcher receives both as callbacks. Overriding CanExecuteAlwaysTrue to return true
 * makes CanExecute return true without asking the dispatcher.
 */
using Mobile.ViewModels.Builders.Commands.Async;
using Mobile.ViewModels.Commands.Async;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.Async
{
    public abstract class AsyncMobileCommandBase : MobileNonParameterizedCommandBase, IAsyncMobileCommand
    {
        private readonly IMobileCommandDispatcher _mobileCommandDispatcher;

        protected AsyncMobileCommandBase(bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
        {
            // The delegates are bound to virtual methods, so the dispatcher always calls the
            // most-derived overrides. The flag is passed through unchanged.
            _mobileCommandDispatcher =
                MobileCommandDispatcherFactory.Instance.CreateAsyncCommandDispatcher(this,
                    CanExecuteForMainThread, ExecuteForMainThread, defaultCanExecuteValueBeforeCalculationInMainThread);
        }

        protected virtual bool CanExecuteAlwaysTrue => false;

        public Task ExecuteAsync()
        {
            return _mobileCommandDispatcher.ExecuteAsync();
        }

        public sealed override void Execute()
        {
            _mobileCommandDispatcher.Execute();
        }

        public sealed override bool CanExecute()
        {
            // Short-circuits: when CanExecuteAlwaysTrue is true, the dispatcher and
            // CanExecuteForMainThread are not consulted.
            return CanExecuteAlwaysTrue || _mobileCommandDispatcher.CanExecute();
        }

        /// <summary>
        /// Handlers are stored on the dispatcher, so RaiseCanExecuteChanged reaches them through
        /// the same object.
        /// </summary>
        public override event EventHandler CanExecuteChanged
        {
            add => _mobileCommandDispatcher.CanExecuteChanged += value;
            remove => _mobileCommandDispatcher.CanExecuteChanged -= value;
        }

        public override void RaiseCanExecuteChanged()
        {
            _mobileCommandDispatcher.RaiseCanExecuteChanged();
        }

        protected abstract Task ExecuteForMainThread();

        protected virtual bool CanExecuteForMainThread()
        {
            return true;
        }

        public override void Dispose()
        {
            // The dispatcher is disposed before the base class's own disposal runs.
            _mobileCommandDispatcher.Dispose();

            base.Dispose();
        }
    }
}
