/*
 * Wrapper that forwards a command but drops Execute calls arriving within a wait time after the
 * previous run or after construction. CanExecute and CanExecuteChanged pass straight through from
 * the inner command.
 */
using Core.Binding.Core;
using Mobile.Domain.Time;
using System;

namespace Mobile.ViewModels.Commands.SkipQuickClickCommand
{
    public class SkipQuickClickCommand : UIThreadCommandBase
    {
        private readonly IMobileCommand _command;
        private readonly ILocalTimeService _localTimeService;
        private readonly TimeSpan _waitTime;

        private DateTime _skipUntilTime;

        public SkipQuickClickCommand(IMobileCommand command, TimeSpan waitTime, ILocalTimeService localTimeService)
        {
            _command = command;
            _waitTime = waitTime;
            _localTimeService = localTimeService;

            // Starting the window at construction also blocks calls during the first wait time
            // after creation.
            UpdateSkipUntilTime();

            _command.CanExecuteChanged += OnCanExecuteChanged;
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }

        public override void Execute()
        {
            // Example: with a 500 ms wait and a last run at time t, skip-until is t+500 ms. A call
            // at t+300 ms is ignored and one at t+600 ms runs. A call exactly at t+500 ms is still
            // skipped because the comparison is >=.
            if (_skipUntilTime >= _localTimeService.LocalNow)
            {
                return;
            }

            _command.Execute();

            // The window restarts after the inner Execute returns, and only when a call actually
            // runs; skipped calls do not extend it.
            UpdateSkipUntilTime();
        }

        private void UpdateSkipUntilTime()
        {
            _skipUntilTime = _localTimeService.LocalNow.Add(_waitTime);
        }

        public override bool CanExecute()
        {
            return _command.CanExecute();
        }

        public override void Dispose()
        {
            // Unsubscribing removes the inner command's reference to this wrapper's handler.
            _command.CanExecuteChanged -= OnCanExecuteChanged;

            base.Dispose();
        }
    }
}
