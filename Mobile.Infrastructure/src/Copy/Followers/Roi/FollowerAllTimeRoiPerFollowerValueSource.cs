/*
 * Wraps a shared all-time ROI value source for one follower, so each consumer gets its own
 * disposable handle. Value and InvalidatedEvent pass straight through to the wrapped source, while
 * its Invalidated event is re-raised from this wrapper. Disposing unsubscribes first and then
 * hands the wrapper to the supplied dispose callback.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Extensions;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Infrastructure.Copy.Followers.Roi;

public class FollowerAllTimeRoiPerFollowerValueSource : IFollowerAllTimeRoiValueSource
{
    private readonly Action<FollowerAllTimeRoiPerFollowerValueSource> _disposeAction;
    private readonly IFollowerAllTimeRoiValueSource _followerEquityValueSource;

    public FollowerAllTimeRoiPerFollowerValueSource(IFollowerAllTimeRoiValueSource followerEquityValueSource,
        Action<FollowerAllTimeRoiPerFollowerValueSource> disposeAction, IFollower follower)
    {
        Follower = follower;
        _disposeAction = disposeAction;
        _followerEquityValueSource = followerEquityValueSource;
        _followerEquityValueSource.Invalidated += OnInvalidated;
    }

    public IFollower Follower { get; }

    public decimal? Value => _followerEquityValueSource.Value;

    public event Action Invalidated;
    public Domain.Application.Events.IEvent<IInvalidatedEventListener> InvalidatedEvent => _followerEquityValueSource.InvalidatedEvent;

    public void Dispose()
    {
        _followerEquityValueSource.Invalidated -= OnInvalidated;
        // The callback runs after unsubscribing, so whoever created this wrapper can release it
        // without further events reaching the wrapper.
        _disposeAction.Invoke(this);
    }

    private void OnInvalidated()
    {
        Invalidated.Raise();
    }
}
