/*
 * Builds a strategy provider's follower statistics from two server responses, a stats summary and
 * a chart, which are handed together to a translator. GetFollowersStatisticAsync waits for the
 * communicator, starts both requests at once and waits for both. Each helper turns an unsuccessful
 * request into null, and any null makes the whole result null. The chart request also waits for
 * the time service, because its window is computed from server time rather than the device clock.
 */
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Time;
using Mobile.Infrastructure.Translators;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic
{
    [Export(InstanceKind.SingleForBounded, typeof(IStrategyProviderFollowersStatisticService))]
    public class StrategyProviderFollowersStatisticService : IStrategyProviderFollowersStatisticService
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ITimeService _timeService;
        private readonly IStrategyProviderFollowersChartTranslator _translator;

        public StrategyProviderFollowersStatisticService(ICIdCommunicator cIdCommunicator,
            ITimeService timeService,
            IStrategyProviderFollowersChartTranslator translator)
        {
            _cIdCommunicator = cIdCommunicator;
            _timeService = timeService;
            _translator = translator;
        }

        public async Task<IStrategyProviderFollowersStatistic> GetFollowersStatisticAsync(long strategyProviderId,
            IPublicCancellationToken publicCancellationToken)
        {
            // Readiness is awaited once here, before either request starts, so the helpers send
            // without checking it again.
            await _cIdCommunicator.ReadyAsync(publicCancellationToken);
            
            // Both tasks are started before any await, so the two requests run concurrently and
            // the total wait is that of the slower one.
            var getFollowersStatisticTask = GetFollowersStatistic(strategyProviderId, publicCancellationToken);
            var getFollowersChartTask = GetFollowersChart(strategyProviderId, publicCancellationToken);

            await Task.WhenAll(getFollowersStatisticTask, getFollowersChartTask);

            // Reading Result does not block here because WhenAll has already completed both tasks;
            // an exception in either would have surfaced from the WhenAll await.
            var followersStatistic = getFollowersStatisticTask.Result;
            var followersChart = getFollowersChartTask.Result;

            // Partial data is not translated: a successful summary with a failed chart, or the
            // reverse, still yields null.
            if (followersStatistic == null || followersChart == null)
            {
                return null;
            }

            return _translator.ToDomain(followersStatistic, followersChart);
        }

        private async Task<ProtoJMGetProviderFollowersStatsRes> GetFollowersStatistic(long strategyProviderId,
            IPublicCancellationToken publicCancellationToken)
        {
            var request = new ProtoJMGetProviderFollowersStatsReq { StrategyProviderId = strategyProviderId };

            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoJMGetProviderFollowersStatsRes>(request, publicCancellationToken);
            if (!requestResult.Succeed)
            {
                return null;
            }

            return requestResult.Response;
        }

        private async Task<ProtoJMGetFollowersChartRes> GetFollowersChart(long strategyProviderId,
            IPublicCancellationToken publicCancellationToken)
        {
            await _timeService.ReadyAsync(publicCancellationToken);

            // Without a known server time there is no window to request, so the chart is treated
            // as unavailable and the outer call returns null.
            if (!_timeService.ServerUtcNow.HasValue)
            {
                return null;
            }

            var serverUtcNow = _timeService.ServerUtcNow.Value;
            var getFollowersChartRequest = CreateGetFollowersChartRequest(strategyProviderId, serverUtcNow);

            var requestResult =
                await _cIdCommunicator.SendRequestAsTask<ProtoJMGetFollowersChartRes>(getFollowersChartRequest, publicCancellationToken);

            if (!requestResult.Succeed)
            {
                return null;
            }

            return requestResult.Response;
        }

        private static ProtoJMGetFollowersChartReq CreateGetFollowersChartRequest(long strategyProviderId, DateTime serverUtcNow)
        {
            // DateTime.AddMonths clamps to the target month's length, so a 31st moved back two
            // months into a 30-day month lands on the 30th; TruncateToMonth is applied to that
            // result. The window starts from the month two months before the current one and ends
            // at the current server time, both converted by GetTotalMillisecondsFrom1970 for the
            // request fields.
            var fromDateTime = serverUtcNow.AddMonths(-2);
            var truncatedFromDate = fromDateTime.TruncateToMonth();
            var from = truncatedFromDate.GetTotalMillisecondsFrom1970();
            var to = serverUtcNow.GetTotalMillisecondsFrom1970();

            return new ProtoJMGetFollowersChartReq
            {
                StrategyProviderId = strategyProviderId,
                FromTimestamp = from,
                ToTimestamp = to
            };
        }
    }
}
