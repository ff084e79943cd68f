/*
 * Builds relay commands from delegates; CreateSingularCommand wraps the action so a call made
 * while an earlier run is still awaited returns at once.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands.Async.Factories
{
    [Export(typeof(IAsyncMobileRelayCommandFactory))]
    public class AsyncMobileRelayCommandFactory : IAsyncMobileRelayCommandFactory
    {
        /// <summary>
        /// Omitting canExecuteAction yields a command whose CanExecute is always true.
        /// </summary>
        public IAsyncMobileRelayCommand Create(Func<Task> executeAction,
            Func<bool>? canExecuteAction = null,
            bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
        {
            return new AsyncMobileRelayCommand(executeAction, canExecuteAction,
                defaultCanExecuteValueBeforeCalculationInMainThread);
        }

        public IAsyncMobileRelayCommand CreateSingularCommand(Func<Task> executeAction)
        {
            // The lambda captures this flag, so every execution of this one command shares it,
            // while separate commands each get their own.
            var isRunning = false;
            return Create(async () =>
            {
                if (isRunning)
                    return;

                isRunning = true;
                try
                {
                    await executeAction();
                }
                finally
                {
                    // Cleared in finally so a throwing action does not leave the command ignoring
                    // all later calls.
                    isRunning = false;
                }
            });
        }
    }
}
