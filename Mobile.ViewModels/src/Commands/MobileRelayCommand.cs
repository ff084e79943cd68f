/*
 * Relay command that wraps an execute action and an optional predicate and supplies them to
 * MobileCommandBase as its main-thread work. With no predicate the main-thread check returns true
 * and CanExecuteChanged subscriptions are ignored, since the answer can never change.
 */
using System;
using System.Diagnostics;

namespace Mobile.ViewModels.Commands
{
    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    public class MobileRelayCommand : MobileCommandBase
    {
        private readonly Func<bool> _canExecute;
        private readonly Action _execute;

        public MobileRelayCommand(Action execute, Func<bool> canExecute = null,
            bool defaultCanExecuteValueBeforeCalculationInMainThread = true) : base(
            defaultCanExecuteValueBeforeCalculationInMainThread, canExecute == null)
        {
            // A null action fails here at construction rather than at first execution.
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public override event EventHandler CanExecuteChanged
        {
            add
            {
                // Without a predicate, subscribers are dropped without notice; removal does the
                // same, so an unsubscribe never reaches the base for a handler it never received.
                if (_canExecute == null)
                {
                    return;
                }

                base.CanExecuteChanged += value;
            }
            remove
            {
                if (_canExecute == null)
                {
                    return;
                }

                base.CanExecuteChanged -= value;
            }
        }

        protected sealed override bool CanExecuteForMainThread()
        {
            return _canExecute == null || _canExecute();
        }

        protected override void ExecuteForMainThread()
        {
            _execute();
        }
    }
}
