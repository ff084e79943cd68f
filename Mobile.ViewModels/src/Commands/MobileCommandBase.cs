/*
 * Routes CanExecute, Execute and CanExecuteChanged through a command dispatcher chosen at
 * construction. Subclasses supply their logic by overriding ExecuteForMainThread and, optionally,
 * CanExecuteForMainThread. The dispatcher invokes these as delegates and raises change events with
 * this command as sender. Disposing the command disposes the dispatcher.
 */
using System;
using Mobile.ViewModels.Builders.Commands.Async;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// A command whose CanExecute and Execute run through a dispatcher: the shared main-thread one for
    /// a global executor, else one that runs on the calling thread.
    /// </summary>
    public abstract class MobileCommandBase : MobileNonParameterizedCommandBase
    {
        private readonly IMobileCommandDispatcher _mobileCommandDispatcher;

        protected MobileCommandBase(bool isGlobalExecutor = true, bool canExecuteWithoutNetwork = true, bool ignoreSpam = false)
        {
            // Global executors share the process-wide dispatcher factory, and others get a fresh
            // single-thread factory per command.
            var dispatcherFactory = isGlobalExecutor
                ? MobileCommandDispatcherFactory.Instance
                : new SingleThreadMobileCommandDispatcherFactory();
            // The method groups bind to the most-derived overrides, so the dispatcher always calls
            // the subclass logic.
            _mobileCommandDispatcher = dispatcherFactory.CreateCommandDispatcher(this, CanExecuteForMainThread, ExecuteForMainThread, true);
        }

        /// <summary>
        /// Handlers are stored on the dispatcher, which raises them with this command as sender.
        /// </summary>
        public override event EventHandler CanExecuteChanged
        {
            add => _mobileCommandDispatcher.CanExecuteChanged += value;
            remove => _mobileCommandDispatcher.CanExecuteChanged -= value;
        }

        /// <summary>
        /// Execute and CanExecute are sealed so every call goes through the dispatcher. Subclasses
        /// override the ForMainThread methods instead.
        /// </summary>
        public sealed override void Execute()
        {
            _mobileCommandDispatcher.Execute();
        }

        public sealed override bool CanExecute()
        {
            return _mobileCommandDispatcher.CanExecute();
        }

        public override void RaiseCanExecuteChanged()
        {
            _mobileCommandDispatcher.RaiseCanExecuteChanged();
        }

        protected abstract void ExecuteForMainThread();

        /// <summary>
        /// By default the command is always executable.
        /// </summary>
        protected virtual bool CanExecuteForMainThread()
        {
            return true;
        }

        public override void Dispose()
        {
            _mobileCommandDispatcher.Dispose();
            base.Dispose();
        }
    }
}
