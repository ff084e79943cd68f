/*
 * Keeps the latest equity value for one follower and signals invalidation whenever it changes. The
 * value is filled from three paths: a request started in the constructor, a request on each tick
 * of a one-minute periodic timer, and equity pushed by the provider through a registered callback.
 * Requests go through one singular async operation, and a null result leaves the previous value in
 * place. Dispose unregisters the callback, stops the timer and disposes the operation.
 */
using Core.Tools.Cancellation;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Timers;
using Mobile.Domain.ValueSources;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.Followers.Equity
{
	public class FollowerEquityValueSource : AbstractValueSource<decimal?>, IFollowerEquityValueSource
	{
		private const int EquityRefreshIntervalInMinutes = 1;

		public FollowerEquityValueSource(IFollower follower, IFollowerEquityProvider followerEquityProvider,
			ISingularAsyncOperationFactory singularAsyncOperationFactory, IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory)
			: base(ThreadKind.Main)
		{
			ThreadAssert.IsMain();
			_follower = follower;
			_followerEquityProvider = followerEquityProvider;
			_refreshTimer = CreateAndStartRefreshTimer(activeStateMainThreadTimerFactory);
			_updateEquitySingularAsyncOperation = singularAsyncOperationFactory.Create("FollowerEquityValueSource", UpdateEquityAsync);
			// This starts the first fetch at once, so Value does not stay null until the first
			// timer tick.
			_updateEquitySingularAsyncOperation.Start(null);
			_followerEquityProvider.RegisterEquityUpdateCallback(_follower, OnEquityUpdated);
		}

		public override decimal? Value => _value;

		private void OnEquityUpdated(decimal newEquity)
		{
			_value = newEquity;
			Invalidate();
		}

		private void RefreshEquity()
		{
			_updateEquitySingularAsyncOperation.Start(null);
		}

		private async Task UpdateEquityAsync(IPublicCancellationToken cancellationToken)
		{
			var equity = await _followerEquityProvider.GetFollowerEquityAsync(_follower, cancellationToken);

			// A failed or not-ready fetch returns null, so the old value is kept and no
			// invalidation is raised.
			if (equity != null)
			{
				_value = equity.Value;
				Invalidate();
			}
		}

		private IActiveStateMainThreadTimer CreateAndStartRefreshTimer(IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory)
		{
			IActiveStateMainThreadTimer timer = activeStateMainThreadTimerFactory.Create(ScheduleMode.Periodic);
			timer.Interval = TimeSpan.FromMinutes(EquityRefreshIntervalInMinutes);
			timer.Tick += RefreshEquity;
			timer.Start();
			return timer;
		}

		public void Dispose()
		{
			// This uses the same follower and method group as the registration, so the provider
			// can find and remove this callback.
			_followerEquityProvider.UnregisterEquityUpdateCallback(_follower, OnEquityUpdated);
			_refreshTimer.Tick -= RefreshEquity;
			_refreshTimer.Dispose();
			_updateEquitySingularAsyncOperation.Dispose();
		}

		private readonly IFollower _follower;
		private readonly IFollowerEquityProvider _followerEquityProvider;
		private readonly IActiveStateMainThreadTimer _refreshTimer;

		private readonly ISingularAsyncOperation _updateEquitySingularAsyncOperation;

		private decimal? _value;
	}
}
