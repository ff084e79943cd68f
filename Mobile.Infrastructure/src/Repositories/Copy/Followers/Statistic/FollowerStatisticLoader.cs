/*
 * Turns a follower and a date range into CId requests. The follower's Id goes out as
 * StrategyFollowerId and both dates go out as milliseconds since 1970. Statistic rows are
 * translated one by one into day statistics, and the balance is converted with the precision
 * carried in its own response.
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
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Server.Statistic;

namespace Mobile.Infrastructure.Repositories.Copy.Followers.Statistic
{
    /// <summary>
    /// Sends a follower's trade statistic and initial balance requests, each after the
    /// communicator is ready. A failed request gives no statistic or a null balance.
    /// </summary>
    [Export(InstanceKind.Singleton, "Copy", typeof(IFollowerStatisticLoader))]
    public class FollowerStatisticLoader : IFollowerStatisticLoader
    {
        /// <summary>
        /// One shared empty array is returned for every failed statistic request, so callers always
        /// get a non-null sequence.
        /// </summary>
        private static readonly ISymbolDayStatistic[] _emptyStatisticsList = new ISymbolDayStatistic[0];
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICopyStatisticTranslator _translator;

        public FollowerStatisticLoader(ICIdCommunicator cIdCommunicator, ICopyStatisticTranslator translator)
        {
            _cIdCommunicator = cIdCommunicator;
            _translator = translator;
        }

        public async Task<IEnumerable<ISymbolDayStatistic>> LoadTradeStatisticAsync(IFollower follower, DateTime from, DateTime to,
            IPublicCancellationToken cancellationToken)
        {
            // The request is only sent after the communicator reports ready, and the same token
            // covers the wait.
            await _cIdCommunicator.ReadyAsync(cancellationToken);

            var request = new ProtoJMTraderStatisticsReq
            {
                StrategyFollowerId = follower.Id,
                FromDate = from.GetTotalMillisecondsFrom1970(),
                ToDate = to.GetTotalMillisecondsFrom1970()
            };

            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoJMTraderStatisticsRes>(request, cancellationToken);
            // ToArray translates every row at once, so the returned sequence is not translated
            // again each time it is enumerated.
            return requestResult.Succeed ? requestResult.Response.Statistic.Select(_translator.Translate).ToArray() : _emptyStatisticsList;
        }

        public async Task<decimal?> LoadInitialBalanceAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken);

            var request = new ProtoJMGetTraderInitialBalanceReq { StrategyFollowerId = follower.Id };

            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoJMGetTraderInitialBalanceRes>(request, cancellationToken);
            // The cast to decimal? gives both branches one type. ToMoneyWithPrecision uses the
            // response itself to scale the raw Balance.
            return requestResult.Succeed ? requestResult.Response.ToMoneyWithPrecision(requestResult.Response.Balance) : (decimal?)null;
        }
    }
}
