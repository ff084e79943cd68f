/*
 * Builds a new ready-status promise on each call over the one injected time service, so each
 * caller's token governs only its own wait.
 */
using System.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Promises;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
	[Export(typeof(ITimeServiceReadyStatusPromiseFactory))]
	public class TimeServiceReadyStatusPromiseFactory : ITimeServiceReadyStatusPromiseFactory
	{
		private readonly ITimeService _timeService;

		public TimeServiceReadyStatusPromiseFactory(ITimeService timeService)
		{
			_timeService = timeService;
		}

		public IPromise<PromiseResult> Create(CancellationToken cancellationToken)
		{
			// Construction alone completes the promise when the service is already ready.
			return new TimeServiceReadyStatusPromise(cancellationToken, _timeService);
		}
	}
}
