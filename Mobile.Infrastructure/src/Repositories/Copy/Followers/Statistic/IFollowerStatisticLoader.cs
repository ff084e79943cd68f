/*
 * Loads statistics for one follower, both trade statistics for a date range and an initial
 * balance, asynchronously and with cancellation.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Infrastructure.Server.Statistic;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Repositories.Copy.Followers.Statistic
{
    public interface IFollowerStatisticLoader
    {
        /// <summary>
        /// Returns ISymbolDayStatistic items for the follower between from and to.
        /// </summary>
        Task<IEnumerable<ISymbolDayStatistic>> LoadTradeStatisticAsync(
                                                                        IFollower follower,
                                                                        DateTime from,
                                                                        DateTime to,
                                                                        IPublicCancellationToken cancellationToken);

        /// <summary>
        /// The result is a decimal?, so the balance can come back as null.
        /// </summary>
        Task<decimal?> LoadInitialBalanceAsync(IFollower follower, IPublicCancellationToken cancellationToken);
    }
}
