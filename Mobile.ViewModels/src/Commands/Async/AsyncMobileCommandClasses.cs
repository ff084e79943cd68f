/*
 * Holds three command kinds. AsyncMobileRelayCommand wraps caller delegates on top of the
 * dispatcher-based base. AsyncMobileRelayCommandWithBusy adds the busy gate from
 * AsyncMobileCommandWithBusyBase. AsyncUIThreadCommandBase skips the dispatcher entirely: it
 * always reports it can execute, keeps its own list of change handlers and stops running once
 * disposed.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Commands.Async
{
    [DebuggerStepThrough]
    [DebuggerNonUserCode]
    public class AsyncMobileRelayCommand : AsyncMobileCommandBase, IAsyncMobileRelayCommand
    {
        private readonly Func<bool>? _canExecute;
        private readonly Func<Task> _executeAction;

        public AsyncMobileRelayCommand(Func<Task> executeAction, Func<bool>? canExecute = null, bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
            : base(defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            _executeAction = executeAction ?? throw new ArgumentNullException(nameof(executeAction));
            _canExecute = canExecute;
        }

        /// <summary>
        /// With no predicate, CanExecute returns true at once; with one, the dispatcher evaluates
        /// it through CanExecuteForMainThread.
        /// </summary>
        protected sealed override bool CanExecuteAlwaysTrue => _canExecute is null;

        public override event EventHandler CanExecuteChanged
        {
            add => base.CanExecuteChanged += value;
            remove => base.CanExecuteChanged -= value;
        }

        protected sealed override bool CanExecuteForMainThread()
        {
            return _canExecute?.Invoke() ?? true;
        }

        protected sealed override Task ExecuteForMainThread()
        {
            return _executeAction();
        }
    }

    [DebuggerStepThrough]
    [DebuggerNonUserCode]
    public class AsyncMobileRelayCommandWithBusy : AsyncMobileCommandWithBusyBase, IAsyncMobileRelayCommandWithBusy
    {
        /// <summary>
        /// The factory passes null here for its single-argument overload, and CanExecuteImpl treats
        /// null as "can execute".
        /// </summary>
        private readonly Func<bool> _canExecute;
        private readonly Func<Task> _executeAction;

        public AsyncMobileRelayCommandWithBusy(IBusyAsyncOperationFactory busyAsyncOperationFactory, Func<Task> executeAction, Func<bool> canExecute, bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
            : base(busyAsyncOperationFactory, defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            _executeAction = executeAction ?? throw new ArgumentNullException(nameof(executeAction));
            _canExecute = canExecute;
        }

        /// <summary>
        /// Always false, so every check goes through the dispatcher and the busy gate in the base
        /// class.
        /// </summary>
        protected sealed override bool CanExecuteAlwaysTrue => false;

        protected override bool CanExecuteImpl()
        {
            return _canExecute?.Invoke() ?? true;
        }

        protected override async Task ExecuteImpl()
        {
            await _executeAction();
        }
    }

    public abstract class AsyncUIThreadCommandBase : MobileNonParameterizedCommandBase, IAsyncMobileCommand
    {
        /// <summary>
        /// Each handler is wrapped by WeakDelegateFactory. Removal creates a new wrapper, so it
        /// finds the stored one only through the list's equality comparison.
        /// </summary>
        private readonly System.Collections.Generic.List<Core.Tools.Weak.WeakDelegate> _canExecuteHandlers = new();
        protected abstract Task DoExecute();

        protected bool IsDisposed { get; private set; }
        public async Task ExecuteAsync()
        {
            // After Dispose, execution requests return at once without calling DoExecute.
            if (IsDisposed)
            {
                return;
            }

            await DoExecute().HandleCancellation();
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override sealed event EventHandler CanExecuteChanged
        {
            add => _canExecuteHandlers.Add(Core.Tools.Weak.WeakDelegateFactory.Create(value));
            remove => _canExecuteHandlers.Remove(Core.Tools.Weak.WeakDelegateFactory.Create(value));
        }

        public override sealed async void Execute()
        {
            // Because this is async void, a caller cannot await the work; ExecuteAsync is the
            // awaitable form.
            await ExecuteAsync();
        }

        public override void RaiseCanExecuteChanged()
        {
            // Handlers run in subscription order, with this command as the sender.
            foreach (var canExecuteHandler in _canExecuteHandlers)
                canExecuteHandler.DynamicInvoke(this, EventArgs.Empty);
        }

        public override void Dispose()
        {
            // Only blocks later ExecuteAsync calls; an execution already in progress is not
            // stopped.
            IsDisposed = true;
            base.Dispose();
        }
    }
}
