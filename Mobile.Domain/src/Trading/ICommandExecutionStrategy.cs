using System;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading
{
    /// <summary>
    /// Decides when a trade command is sent.
    /// </summary>
    public interface ICommandExecutionStrategy
    {
        void Execute(ITradeCommand command);
    }
}
