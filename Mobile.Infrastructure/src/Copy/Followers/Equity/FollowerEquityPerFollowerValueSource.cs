/*
 * Wraps an existing equity value source for one follower, passing its Value and InvalidatedEvent
 * straight through and re-raising its Invalidated event as this object's own. Dispose unhooks from
 * the inner source first and then passes this wrapper to the supplied dispose action. The inner
 * source itself is not disposed here.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Infrastructure.Copy.Followers.Equity
{
	public class FollowerEquityPerFollowerValueSource : IFollowerEquityValueSource
	{
		public FollowerEquityPerFollowerValueSource(IFollower follower, IFollowerEquityValueSource followerEquityValueSource, Action<FollowerEquityPerFollowerValueSource> disposeAction)
		{
			Follower = follower;
			_followerEquityValueSource = followerEquityValueSource;
			_disposeAction = disposeAction;
			// This subscription pairs with the removal in Dispose.
			_followerEquityValueSource.Invalidated += OnInvalidated;
		}

		public IFollower Follower { get; }

		public event Action Invalidated;

		public decimal? Value => _followerEquityValueSource.Value;

		public IEvent<IInvalidatedEventListener> InvalidatedEvent => _followerEquityValueSource.InvalidatedEvent;

		private void OnInvalidated()
		{
			Invalidated.Raise();
		}

		public void Dispose()
		{
			_followerEquityValueSource.Invalidated -= OnInvalidated;
			_disposeAction.Invoke(this);
		}

		private readonly Action<FollowerEquityPerFollowerValueSource> _disposeAction;
		private readonly IFollowerEquityValueSource _followerEquityValueSource;
	}
}
