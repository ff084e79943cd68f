/*
 * Declares an asynchronous query that returns the follower statistic of one strategy provider,
 * chosen by id. It takes a public cancellation token so callers can abandon the request.
 */
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Time;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderFollowersStatisticService
    {
        Task<IStrategyProviderFollowersStatistic> GetFollowersStatisticAsync(long strategyProviderId, IPublicCancellationToken publicCancellationToken);
    }
}
