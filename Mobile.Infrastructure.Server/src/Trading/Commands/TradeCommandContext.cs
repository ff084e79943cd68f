/*
 * Bundles the server communicator, the server error translator and the execution event error
 * extractor, so each trade command's constructor takes one argument for all three. All three are
 * fixed at construction and only read afterwards.
 */
using Mobile.Connection.Translators;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Trading.Commands
{
    /// <summary>
    /// What every trade command uses: the server connection and the translators of its errors.
    /// </summary>
    public sealed class TradeCommandContext
    {
        public TradeCommandContext(IServerCommunicator serverCommunicator, IServerErrorTranslator serverErrorTranslator,
            IProtoExecutionEventErrorExtractor executionEventErrorExtractor)
        {
            ServerCommunicator = serverCommunicator;
            ServerErrorTranslator = serverErrorTranslator;
            ExecutionEventErrorExtractor = executionEventErrorExtractor;
        }

        public IServerCommunicator ServerCommunicator { get; }

        public IServerErrorTranslator ServerErrorTranslator { get; }

        public IProtoExecutionEventErrorExtractor ExecutionEventErrorExtractor { get; }
    }
}
