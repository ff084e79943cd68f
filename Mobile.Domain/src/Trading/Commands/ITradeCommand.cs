using System;

namespace Mobile.Domain.Trading.Commands
{
    /// <summary>
    /// A trading request sent to the server; it ends with Done or with Error.
    /// </summary>
    public interface ITradeCommand
    {
        string SymbolName { get; }

        /// <summary>Sends the request; the outcome comes later through Done or Error.</summary>
        void Execute();

        event Action<ITradeCommand> Done;

        event Action<ITradeCommand, OrderErrorEventArgs> Error;
    }
}
