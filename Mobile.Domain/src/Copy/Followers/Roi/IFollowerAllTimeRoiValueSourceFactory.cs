/*
 * Builds an all-time ROI value source for one follower, given at creation.
 */
using System;

namespace Mobile.Domain.Copy.Followers.Roi
{
    public interface IFollowerAllTimeRoiValueSourceFactory
    {
        IFollowerAllTimeRoiValueSource Create(IFollower follower);
    }
}
