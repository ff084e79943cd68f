/*
 * Holds one inner command and one async predicate. Executing awaits the predicate and then runs
 * the inner command. Can-execute and its change notifications are relayed from the inner command.
 * Dispose unhooks the inner command and disposes it, so the gate owns its inner command.
 */
using System;
using System.Threading.Tasks;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Positions
{
    /// <summary>
    /// Runs an inner position command only when the gate (a confirmation or the quick-trade mode)
    /// lets it through. Can-execute follows the inner command.
    /// </summary>
    public abstract class PositionCommandGateBase : AsyncMobileCommandBase
    {
        private readonly IAsyncMobileCommand _innerCommand;
        private readonly Func<Task<bool>> _shouldExecute;

        protected PositionCommandGateBase(IAsyncMobileCommand innerCommand, Func<Task<bool>> shouldExecute)
        {
            _innerCommand = innerCommand;
            _shouldExecute = shouldExecute;
            // Relays the inner command's can-execute changes so the UI queries this gate again.
            _innerCommand.CanExecuteChanged += OnInnerCanExecuteChanged;
        }

        private void OnInnerCanExecuteChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }

        protected override bool CanExecuteForMainThread()
        {
            return _innerCommand.CanExecute();
        }

        protected override async Task ExecuteForMainThread()
        {
            if (!await _shouldExecute())
            {
                return;
            }

            // Checked again after the await, because the predicate may wait on a dialog and the
            // inner command can become unavailable in the meantime.
            if (_innerCommand.CanExecute())
            {
                await _innerCommand.ExecuteAsync();
            }
        }

        public override void Dispose()
        {
            _innerCommand.CanExecuteChanged -= OnInnerCanExecuteChanged;
            _innerCommand.Dispose();

            base.Dispose();
        }
    }
}
