/*
 * Completes successfully once the time service reports ready, immediately in the constructor if it
 * already is, otherwise on the first ready-changed event. The listener is added before IsReady is
 * checked, so a change between the two is not missed; Cleanup removes it.
 */
using System;
using System.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Time;
namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
	public class TimeServiceReadyStatusPromise : Promise<PromiseResult>
	{
		private readonly IsReadyChangedEventListener _isReadyChangedEventListener;
		private readonly ITimeService _timeService;

		[Obsolete("Use async await instead")]
		public TimeServiceReadyStatusPromise(CancellationToken cancellationToken, ITimeService timeService) : base(cancellationToken)
		{
			_timeService = timeService;

			_isReadyChangedEventListener = new IsReadyChangedEventListener(OnIsReadyChanged);
			_timeService.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener);

			if (_timeService.IsReady)
			{
				RaiseCompleted(PromiseResult.Success);	
			}		
		}

		private void OnIsReadyChanged(IReadyStatusProvider readyStatusProvider)
		{
			// Events after completion are ignored, so RaiseCompleted runs once.
			if (!IsCompleted)
			{
				RaiseCompleted(PromiseResult.Success);
			}
		}

		protected override void Cleanup()
		{
			_timeService.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);
			base.Cleanup();
		}
	}
}
