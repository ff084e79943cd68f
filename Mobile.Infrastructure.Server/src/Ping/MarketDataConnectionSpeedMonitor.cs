/*
 * Keeps a two-state Normal/Slow connection speed for market data, fed by a ping timeout monitor
 * and by server readiness. Speed starts Normal and returns to Normal whenever the server
 * communicator becomes ready. A ping left unanswered past the Normal-to-Slow threshold forces
 * Slow. Each received ping can move the state only across the threshold for the current state.
 */
using System;
using Mobile.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Server.Ping
{
	[Export(InstanceKind.Singleton, typeof (IMarketDataConnectionSpeedMonitor))]
	public sealed class MarketDataConnectionSpeedMonitor : IMarketDataConnectionSpeedMonitor
	{
		private readonly IMarketDataConnectionPingTimeoutMonitor _pingTimeoutMonitor;
		private readonly IServerCommunicator _serverCommunicator;

		public MarketDataConnectionSpeedMonitor(IServerCommunicator serverCommunicator,
		                                        IFactory<TimeSpan, IMarketDataConnectionPingTimeoutMonitor>
		                                        	pingTimeoutMonitorFactory)
		{
			_serverCommunicator = serverCommunicator;
			// The timeout equals NormalToSlowThreshold, so a ping with no reply after 3 seconds
			// gives the same Slow result as a reply measured at 3 seconds or more.
			_pingTimeoutMonitor = pingTimeoutMonitorFactory.Create(NormalToSlowThreshold);
			ConnectionSpeed = ConnectionSpeed.Normal;

			_serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
			_pingTimeoutMonitor.PingTimeout += OnPingTimeoutElapsed;
			_pingTimeoutMonitor.PingReceived += OnPingReceived;
		}

		public static TimeSpan NormalToSlowThreshold
		{
			get { return 3.Seconds(); }
		}

		public static TimeSpan SlowToNormalThreshold
		{
			get { return 1.Seconds(); }
		}

		public ConnectionSpeed ConnectionSpeed { get; private set; }

		private void OnServerCommunicatorIsReadyChanged()
		{
			// Losing readiness leaves the speed unchanged; only regaining it resets the speed to
			// Normal.
			if (_serverCommunicator.IsReady)
			{
				ConnectionSpeed = ConnectionSpeed.Normal;
			}
		}

		private void OnPingTimeoutElapsed()
		{
			ConnectionSpeed = ConnectionSpeed.Slow;
		}

		/// <summary>
		/// Uses two thresholds, so the state does not flip back and forth. From Slow, a 0.8 s ping
		/// returns to Normal, but a 2 s ping keeps Slow. From Normal, a 2 s ping keeps Normal, and
		/// a 3 s ping or longer switches to Slow.
		/// </summary>
		private void OnPingReceived(TimeSpan pingTime)
		{
			if (ConnectionSpeed == ConnectionSpeed.Slow &&
			    pingTime <= SlowToNormalThreshold)
			{
				ConnectionSpeed = ConnectionSpeed.Normal;
			}
			else if (ConnectionSpeed == ConnectionSpeed.Normal &&
			         pingTime >= NormalToSlowThreshold)
			{
				ConnectionSpeed = ConnectionSpeed.Slow;
			}
		}

		public void Dispose()
		{
			_pingTimeoutMonitor.PingTimeout -= OnPingTimeoutElapsed;
			_pingTimeoutMonitor.PingReceived -= OnPingReceived;
			_pingTimeoutMonitor.Dispose();
			_serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
		}
	}
}
