/*
 * Follower filter choices, with FilterNotDefined as the zero default value.
 */
using System;

namespace Mobile.Domain.Copy.Followers.Filter
{
    public enum FollowersFilterType
    {
        FilterNotDefined,
        Active,
        PausedCopy,
        ActiveCopy,
        Stopped,
        RemovedByProvider,
    }
}
