/*
 * An exported factory that holds the services shared by every filter updating service and builds a
 * new BlotterFilterUpdatingService on each call, adding the caller's update interval and mutable
 * filter.
 */
using System;
using Mobile.Domain.Analytic;
using Mobile.Domain.Async;
using Mobile.Domain.Blotter.Filter.Update;
using Mobile.Domain.Timers;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	[Export(typeof(IBlotterFilterUpdatingServiceFactory))]
	public class BlotterFilterUpdatingServiceFactory : IBlotterFilterUpdatingServiceFactory
	{
		private readonly IAnalyticService _analyticService;
		private readonly IEventWithThrottlingFactory _eventWithThrottlingFactory;
		private readonly IBlotterFilterPartialUpdateService _filterPartialUpdateService;
		private readonly IMutableFilterFactory _mutableFilterFactory;
		private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

		public BlotterFilterUpdatingServiceFactory(IBlotterFilterPartialUpdateService filterPartialUpdateService,
			IMutableFilterFactory mutableFilterFactory, IEventWithThrottlingFactory eventWithThrottlingFactory,
			ISingularAsyncOperationFactory singularAsyncOperationFactory, IAnalyticService analyticService)
		{
			_filterPartialUpdateService = filterPartialUpdateService;
			_mutableFilterFactory = mutableFilterFactory;
			_eventWithThrottlingFactory = eventWithThrottlingFactory;
			_singularAsyncOperationFactory = singularAsyncOperationFactory;
			_analyticService = analyticService;
		}

		/// <summary>
		/// Each call returns a separate service that subscribes to the mutable filter and to the
		/// shared partial update service, so the caller owns it and must dispose it. Its
		/// constructor asserts the main thread, so this method must be called there too.
		/// </summary>
		public IBlotterFilterUpdatingService Create(TimeSpan updateInterval, IMutableFilter mutableFilter)
		{
			return new BlotterFilterUpdatingService(updateInterval, mutableFilter, _filterPartialUpdateService,
				_mutableFilterFactory, _eventWithThrottlingFactory, _singularAsyncOperationFactory, _analyticService);
		}
	}
}
