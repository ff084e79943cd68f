using System;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading
{
    /// <summary>
    /// Sends trade commands and tells when one starts and how it ended.
    /// </summary>
    public interface ITradingCommandService
    {
        event Action<ITradeCommand> CommandExecuting;

        event Action<ITradeCommand, TradeOperationResult> CommandExecuted;

        void ExecuteCommandWithNotification(ITradeCommand command);
    }
}
