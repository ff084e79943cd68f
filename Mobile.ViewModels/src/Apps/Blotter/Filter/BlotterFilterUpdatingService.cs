/*
 * Keeps a server-side blotter filter in step with a mutable filter that the user edits. Each
 * change to the mutable filter cancels any running update, marks AllChangesApplied false and
 * raises a throttled event. When that event fires, or when the partial update service signals
 * Ready, a singular async operation runs TryToApplyChanges. TryToApplyChanges sends the whole
 * filter as an update request and publishes whether every change was applied. The constructor
 * makes its subscriptions on the main thread, and Dispose must release them.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Blotter.Filter.Update;
using Mobile.Domain.Extensions;
using Mobile.Domain.Timers;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Core.Tools.Threading.Timers;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	public sealed class BlotterFilterUpdatingService : IBlotterFilterUpdatingService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterFilterUpdatingService));

		private readonly VariableValueSource<bool> _allChangesApplied;
		private readonly IAnalyticService _analyticService;
		private readonly IBlotterFilterPartialUpdateService _blotterFilterPartialUpdateService;
		private readonly IEventWithThrottling _eventWithThrottling;
		private readonly IMutableFilter _mutableFilter;
		private readonly IMutableFilterFactory _mutableFilterFactory;
		private readonly ISingularAsyncOperation _updateOperation;

		public BlotterFilterUpdatingService(TimeSpan updateInterval, IMutableFilter mutableFilter,
			IBlotterFilterPartialUpdateService blotterFilterPartialUpdateService,
			IMutableFilterFactory mutableFilterFactory, IEventWithThrottlingFactory eventWithThrottlingFactory,
			ISingularAsyncOperationFactory singularAsyncOperationFactory, IAnalyticService analyticService)
		{
			ThreadAssert.IsMain();

			_mutableFilter = mutableFilter;
			_blotterFilterPartialUpdateService = blotterFilterPartialUpdateService;
			_mutableFilterFactory = mutableFilterFactory;
			_analyticService = analyticService;

			_eventWithThrottling = eventWithThrottlingFactory.Create(updateInterval, false);
			_eventWithThrottling.Raised += RestartUpdateOperation;

			_mutableFilter.Changed += OnMutableFilterChanged;
			// Starts as true, so anyone who waits for all changes to be applied before the first
			// edit is released at once.
			_allChangesApplied = new VariableValueSource<bool>(true);

			_updateOperation =
				singularAsyncOperationFactory.Create(nameof(BlotterFilterUpdatingService), TryToApplyChanges);
			_blotterFilterPartialUpdateService.Ready += RestartUpdateOperation;
		}

		public void UpdateImmediately()
		{
			// Drops the throttling interval to zero, and nothing here restores it, so the change
			// holds for the rest of this service's life.
			_eventWithThrottling.ThrottlingInterval = TimeSpan.Zero;
		}

		public IValueSource<bool> AllChangesApplied => _allChangesApplied;

		private void RestartUpdateOperation()
		{
			_updateOperation.Start();
		}

		private async Task TryToApplyChanges(IPublicCancellationToken token)
		{
			// Skipping while the partial update service is not ready loses nothing, because its
			// Ready event restarts this operation. Skipping when everything is already applied
			// avoids a redundant request.
			if (_blotterFilterPartialUpdateService.IsNotReady() || _allChangesApplied.Value)
			{
				return;
			}

			var mutableRequest = _mutableFilterFactory.ToUpdateRequest(_mutableFilter);

			_logger.Info("Before UpdateFilterAsync(...)");
			var allChangesApplied = await _blotterFilterPartialUpdateService.UpdateFilterAsync(mutableRequest, token);
			// A false result leaves AllChangesApplied false. The next attempt then comes only from
			// another filter change or a Ready event.
			_allChangesApplied.SetValue(allChangesApplied);

			if (allChangesApplied)
			{
				_analyticService.Track(BlotterFilterAppliedAnalyticEvent.FromMutableFilter(_mutableFilter));
			}
		}

		private void OnMutableFilterChanged()
		{
			ThreadAssert.IsMain();

			_updateOperation.Cancel();
			// Set before the throttled event is raised, so the run of TryToApplyChanges that
			// follows does not return early on the already-applied check.
			_allChangesApplied.SetValue(false);

			_eventWithThrottling.RaiseIfNeeded();
		}

		public void Dispose()
		{
			ThreadAssert.IsMain();

			_mutableFilter.Changed -= OnMutableFilterChanged;
			_eventWithThrottling.Raised -= RestartUpdateOperation;
			_blotterFilterPartialUpdateService.Ready -= RestartUpdateOperation;

			_updateOperation.Cancel();
			_updateOperation.Dispose();
		}
	}
}
