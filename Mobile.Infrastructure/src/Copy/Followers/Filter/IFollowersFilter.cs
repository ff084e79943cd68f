/*
 * Tests followers one at a time and raises Changed; Dispose is declared directly, not through
 * IDisposable.
 */
using Mobile.Domain.Copy.Followers;
using System;

namespace Mobile.Infrastructure.Copy.Followers.Filter
{
    public interface IFollowersFilter
    {
        bool MatchesTheFilter(IFollower follower);

        event Action Changed;

        void Dispose();
    }
}
