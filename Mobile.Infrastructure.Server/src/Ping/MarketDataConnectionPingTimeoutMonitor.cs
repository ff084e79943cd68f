/*
 * Reports when a ping sent by the market ping service gets no reply within the timeout given to
 * the constructor. A single timer is started on each PingSent and stopped by a reply, by any
 * ready-state change of the ping service, or by its own tick. A tick raises PingTimeout. A reply
 * forwards the measured ping time through PingReceived.
 */
using System;
using Mobile.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Timers.PowerConsuming;
using Core.Tools.Threading.Timers;

namespace Mobile.Infrastructure.Server.Ping
{
	/// <summary>
	/// Built with constructor-argument injection, so each creator supplies its own timeout; the
	/// speed monitor passes its Normal-to-Slow threshold.
	/// </summary>
	[Export(InstanceKind.ConstructorArgumentsInjection, typeof (IMarketDataConnectionPingTimeoutMonitor))]
	public class MarketDataConnectionPingTimeoutMonitor : IMarketDataConnectionPingTimeoutMonitor
	{
		private readonly IMarketPingService _pingService;
		private readonly IPowerConsumingMainThreadTimer _timeoutTimer;

		public MarketDataConnectionPingTimeoutMonitor(IPowerConsumingMainThreadTimerFactory timerFactory,
		                                              IMarketPingService pingService, TimeSpan timeout)
		{
			_pingService = pingService;
			_timeoutTimer = timerFactory.Create(OnTimeoutElapsed, timeout);
			_pingService.PingReceived += OnPingReceived;
			_pingService.PingSent += OnPingSent;
			_pingService.IsReadyChanged += OnPingServiceIsReadyChanged;
		}

		public event Action PingTimeout;

		public event Action<TimeSpan> PingReceived;

		private void OnPingServiceIsReadyChanged()
		{
			// A change in either direction cancels a pending timeout, so a ping lost together with
			// the connection is not reported as slow.
			_timeoutTimer.Stop();
		}

		private void OnPingSent()
		{
			_timeoutTimer.Start();
		}

		private void OnTimeoutElapsed()
		{
			// Only OnPingSent starts the timer, so stopping it here allows at most one PingTimeout
			// per sent ping.
			_timeoutTimer.Stop();
			PingTimeout.Raise();
		}

		private void OnPingReceived(TimeSpan pingTime)
		{
			_timeoutTimer.Stop();
			PingReceived.Raise(pingTime);
		}

		public void Dispose()
		{
			_pingService.IsReadyChanged -= OnPingServiceIsReadyChanged;
			_pingService.PingReceived -= OnPingReceived;
			_pingService.PingSent -= OnPingSent;
			_timeoutTimer.Tick -= OnTimeoutElapsed;
			_timeoutTimer.Dispose();
		}
	}
}
