/*
 * Loads followers with cancellation, reports readiness as an IReadyStatusProvider, and raises
 * events as followers change.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Followers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Repositories.Copy.Followers
{
    public interface IFollowersLoadingService : IReadyStatusProvider
    {
        /// <summary>
        /// The created and updated events carry the follower, while the deleted event carries only
        /// a long ID.
        /// </summary>
        event Action<IFollower> FollowerCreated;
        event Action<long> FollowerDeleted;
        event Action<IFollower> FollowerUpdated;

        Task<IEnumerable<IFollower>> LoadFollowers(IPublicCancellationToken cancellationToken);
    }
}
