/*
 * Finds the opposite-side price at a deal's execution. It requests opposite-side ticks over a
 * short window ending at the execution time, restores their absolute values and takes the latest
 * tick at or before execution.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Deals;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Infrastructure.Server.Repositories.Symbols;
using Mobile.Infrastructure.Server.Ticks;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// Asks the server for the ticks of the opposite side (bid for a buy, ask for a sell) in the
    /// minute up to the execution and gives the last one (the ticks come delta-encoded, as for the
    /// tick charts); ready with the server connection.
    /// </summary>
    public sealed class DealOppositePriceRequester : ReadyStatusWrapper, IDealOppositePriceRequester
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Window length before the execution: a deal executed at t ms asks for ticks from t −
        /// 60000 to t.
        /// </summary>
        private static readonly TimeSpan LookBack = TimeSpan.FromMinutes(1);

        private readonly IServerCommunicator _serverCommunicator;
        private readonly ITickDataDeltaCorrector _tickDataDeltaCorrector;

        public DealOppositePriceRequester(IServerCommunicator serverCommunicator, ITickDataDeltaCorrector tickDataDeltaCorrector) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _tickDataDeltaCorrector = tickDataDeltaCorrector;
        }

        public async Task<decimal?> RequestPrice(ISymbol symbol, TradeSide tradeSide, DateTime executionTimestamp, IPublicCancellationToken cancellationToken)
        {
            // Milliseconds since 1970, the unit that both the tick request and the tick timestamps
            // use.
            var toTimestamp = executionTimestamp.GetTotalMillisecondsFrom1970();
            var request = new ProtoGetTickDataReq
            {
                SymbolId = symbol.Id,
                Type = (tradeSide == TradeSide.Buy ? QuoteType.Bid : QuoteType.Ask).ToCIdProtoQuoteType(),
                FromTimestamp = (executionTimestamp - LookBack).GetTotalMillisecondsFrom1970(),
                ToTimestamp = toTimestamp
            };
            var result = await _serverCommunicator.SendRequestAsTaskWithTimeout<ProtoGetTickDataRes>(request, Timeout, cancellationToken.SystemThreadingToken);
            if (!result.Succeed || result.Response == null)
                return null;

            // Until Correct rewrites them in place, timestamps and prices are deltas, so it must
            // run before the comparison below.
            _tickDataDeltaCorrector.Correct(result.Response.TickData);
            // Ticks past the execution are dropped and the latest remaining one is taken; a window
            // with no tick gives null.
            var tick = result.Response.TickData.Where(t => t.Timestamp <= toTimestamp).OrderBy(t => t.Timestamp).LastOrDefault();
            // The tick value is converted from the server quote format to a decimal.
            return tick?.Tick.ToDecimalFromServerQuote();
        }
    }
}
