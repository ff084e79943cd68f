/*
 * Combines the two follower loads into one aggregated statistic. The range end is "now" in the
 * same kind as the start. The statistic and the balance are requested at the same time, and both
 * results go to the calculator. Updates are signalled by any change of the follower repository's
 * collection.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Disposables;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Statistic;
using Mobile.Infrastructure.Server.Statistic;

namespace Mobile.Infrastructure.Repositories.Copy.Followers.Statistic
{
    /// <summary>
    /// Loads the follower's day statistics up to now together with its initial balance and sums
    /// them; a change of the followers list is the signal that the statistic may have changed.
    /// </summary>
    public class FollowerStatisticRepository : IFollowerStatisticRepository
    {
        private readonly IFollowerStatisticLoader _loader;
        private readonly ISymbolDayStatisticCalculator _calculator;
        private readonly IFollowerRepository _followerRepository;

        public FollowerStatisticRepository(IFollowerStatisticLoader loader, ISymbolDayStatisticCalculator calculator,
            IFollowerRepository followerRepository)
        {
            _loader = loader;
            _calculator = calculator;
            _followerRepository = followerRepository;
        }

        public async Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IFollower follower, DateTime dateFrom, IPublicCancellationToken cancellationToken)
        {
            // The end follows the start's kind: a Local start gets DateTime.Now, and a Utc or
            // Unspecified start gets DateTime.UtcNow.
            var dateTo = dateFrom.Kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;
            // Both tasks start before either is awaited, so the two requests run at the same time.
            // If the statistic task throws, its exception surfaces first.
            var statisticTask = _loader.LoadTradeStatisticAsync(follower, dateFrom, dateTo, cancellationToken);
            var initialBalanceTask = _loader.LoadInitialBalanceAsync(follower, cancellationToken);
            return _calculator.Calculate(await statisticTask, await initialBalanceTask);
        }

        public IDisposable SubscribeToStatisticsUpdates(IFollower follower, Action onUpdated)
        {
            // Any change to the followers collection calls onUpdated, whichever follower changed.
            _followerRepository.Followers.Changed += onUpdated;
            // Disposing removes exactly the delegate that was added; dispose it once for each
            // subscription.
            return new RelayDisposable(() => _followerRepository.Followers.Changed -= onUpdated);
        }
    }
}
