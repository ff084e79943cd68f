/*
 * Holds the current follower and raises events when it changes, or when it or its strategy
 * updates.
 */
using Mobile.Domain.Copy.Followers;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context
{
    public interface IFollowerContext : IDisposable
    {
        IFollower Follower { get; }

        event Action FollowerChanged;
        event Action FollowerOrStrategyUpdated;
    }
}
