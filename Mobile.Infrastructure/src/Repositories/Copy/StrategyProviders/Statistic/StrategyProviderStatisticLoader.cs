/*
 * Wraps four strategy provider requests to the server; each first waits for the communicator to be
 * ready, then sends one request and awaits its response. Two calls return data: trade statistics
 * for a date range, translated item by item, and the initial balance as money. Both map an
 * unsuccessful request to an empty or null result instead of throwing. The subscribe and
 * unsubscribe calls only await completion and do not examine the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Server.Statistic;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic
{
    [Export(InstanceKind.SingleForBounded, "Copy", typeof(IStrategyProviderStatisticLoader))]
    public class StrategyProviderStatisticLoader : IStrategyProviderStatisticLoader
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICopyStatisticTranslator _translator;

        public StrategyProviderStatisticLoader(ICIdCommunicator cIdCommunicator,
            ICopyStatisticTranslator translator)
        {
            _cIdCommunicator = cIdCommunicator;
            _translator = translator;
        }

        public async Task<IEnumerable<ISymbolDayStatistic>> LoadTradeStatisticAsync(IStrategyProvider strategyProvider,
            DateTime from,
            DateTime to,
            IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken);

            // Both bounds are sent as GetTotalMillisecondsFrom1970 values; only Id is read from
            // strategyProvider, so a null provider throws here.
            var request = new ProtoJMProviderStatisticsReq {StrategyProviderId = strategyProvider.Id, FromDate = from.GetTotalMillisecondsFrom1970(), ToDate = to.GetTotalMillisecondsFrom1970() };

            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoJMProviderStatisticsRes>(request, cancellationToken);
            // Select is deferred, so each item is translated when the returned sequence is
            // enumerated, and enumerating it twice translates twice; on failure the shared empty
            // array is returned, never null.
            return requestResult.Succeed ? requestResult.Response.Statistic.Select(protoJMTraderStatistics => _translator.Translate(protoJMTraderStatistics)) : _emptyStatisticsList;
        }

        /// <summary>
        /// One shared zero-length array serves every failed call, so failures allocate nothing.
        /// </summary>
        private static readonly ISymbolDayStatistic[] _emptyStatisticsList = new ISymbolDayStatistic[0];

        public async Task<decimal?> LoadInitialBalanceAsync(IStrategyProvider strategyProvider,
            IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken);

            var request = new ProtoJMGetStrategyInitialBalanceReq {StrategyProviderId = strategyProvider.Id};

            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoJMGetStrategyInitialBalanceRes>(request, cancellationToken);
            // The balance is scaled through ToMoneyWithPrecision on the response itself; null
            // marks a failed request, distinct from a real balance of zero.
            return requestResult.Succeed ? requestResult.Response.ToMoneyWithPrecision(requestResult.Response.Balance) : (decimal?)null;
        }

        public async Task SubscribeToExecutionEventsAsync(long strategyProviderId,
            IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken);

            var request = new ProtoJMSubscribeProviderExecutionEventsReq {StrategyProviderId = strategyProviderId};

            // The outcome is awaited but not checked, so a failed subscription completes the same
            // way as a successful one.
            await _cIdCommunicator.SendRequestAsTask<ProtoJMSubscribeProviderExecutionEventsRes>(request, cancellationToken);
        }

        public async Task UnsubscribeFromExecutionEventsAsync(long strategyProviderId,
            IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken);

            var request = new ProtoJMUnsubscribeProviderExecutionEventsReq {StrategyProviderId = strategyProviderId};

            // As with subscribing, the caller learns only that the request finished, not whether
            // it succeeded.
            await _cIdCommunicator.SendRequestAsTask<ProtoJMUnsubscribeProviderExecutionEventsRes>(request, cancellationToken);
        }
    }
}
