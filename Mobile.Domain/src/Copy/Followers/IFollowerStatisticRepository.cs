using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Statistic;

namespace Mobile.Domain.Copy.Followers
{
    public interface IFollowerStatisticRepository
    {
        /// <summary>Trade statistic of the follower since dateFrom; null when it could not be loaded.</summary>
        Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IFollower follower, DateTime dateFrom, IPublicCancellationToken cancellationToken);

        /// <summary>Calls onUpdated whenever the follower's statistic changes; dispose to stop.</summary>
        IDisposable SubscribeToStatisticsUpdates(IFollower follower, Action onUpdated);
    }
}
