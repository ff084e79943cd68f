using System.Collections.Generic;
using Mobile.Domain.Connection;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading
{
    /// <summary>
    /// Sends a command at once while the server connection is ready; otherwise keeps it and sends the kept
    /// commands, in order, when the connection becomes ready again.
    /// </summary>
    public class PostponeCommandStrategy : ICommandExecutionStrategy
    {
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly Queue<ITradeCommand> _postponedCommands = new Queue<ITradeCommand>();

        public PostponeCommandStrategy(IServerConnectionStatusProvider serverConnectionStatusProvider)
        {
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _serverConnectionStatusProvider.Ready += OnServerConnectionReady;
        }

        public void Execute(ITradeCommand command)
        {
            if (_serverConnectionStatusProvider.IsReady)
                command.Execute();
            else
                _postponedCommands.Enqueue(command);
        }

        private void OnServerConnectionReady()
        {
            while (_postponedCommands.Count > 0 && _serverConnectionStatusProvider.IsReady)
                _postponedCommands.Dequeue().Execute();
        }
    }
}
