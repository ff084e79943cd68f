/*
 * Wraps command execution with before and after notifications, so listeners can follow every trade
 * command through one service. ExecuteCommandWithNotification subscribes to the command, raises
 * CommandExecuting, then hands the command to the execution strategy. Complete detaches the
 * handlers and raises CommandExecuted.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading
{
    /// <summary>
    /// Announces a command before it runs and reports its outcome once the command raises Done
    /// (OK) or Error (Error).
    /// </summary>
    public class TradingCommandService : ITradingCommandService
    {
        private readonly ICommandExecutionStrategy _commandExecutionStrategy;

        public TradingCommandService(ICommandExecutionStrategy commandExecutionStrategy)
        {
            _commandExecutionStrategy = commandExecutionStrategy;
        }

        public event Action<ITradeCommand> CommandExecuting;

        public event Action<ITradeCommand, TradeOperationResult> CommandExecuted;

        public void ExecuteCommandWithNotification(ITradeCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            // Subscribed before Execute, so a command that finishes during Execute is still
            // reported.
            command.Done += OnCommandDone;
            command.Error += OnCommandError;
            CommandExecuting.Raise(command);
            _commandExecutionStrategy.Execute(command);
        }

        private void OnCommandDone(ITradeCommand command)
        {
            Complete(command, TradeOperationResult.OK);
        }

        private void OnCommandError(ITradeCommand command, OrderErrorEventArgs args)
        {
            // The error details are not passed on; listeners only get the Error result.
            Complete(command, TradeOperationResult.Error);
        }

        private void Complete(ITradeCommand command, TradeOperationResult result)
        {
            // Detached first, so each command is reported once and no longer references this
            // service.
            command.Done -= OnCommandDone;
            command.Error -= OnCommandError;
            CommandExecuted.Raise(command, result);
        }
    }
}
