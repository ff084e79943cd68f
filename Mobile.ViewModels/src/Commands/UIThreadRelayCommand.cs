/*
 * Command on the UI-thread base that runs an action only if an optional predicate allows it; with
 * no predicate it is always executable.
 */
using System;

namespace Mobile.ViewModels.Commands
{
    public class UIThreadRelayCommand : UIThreadCommandBase
    {
        private readonly Func<bool> _canExecute;
        private readonly Action _execute;

        public UIThreadRelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public override void Execute()
        {
            // Execute checks the predicate itself, so a stale enabled state in the UI cannot run
            // the action when the predicate refuses.
            if (CanExecute())
            {
                _execute();
            }
        }

        public override bool CanExecute()
        {
            if (_canExecute == null)
            {
                return true;
            }

            return _canExecute();
        }
    }
}
