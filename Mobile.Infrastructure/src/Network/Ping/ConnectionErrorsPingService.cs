/*
 * Throttles forced refreshes of the known-servers ping monitor after login errors. The first error
 * refreshes at once and starts a one-minute repeating timer. Errors that arrive while the timer
 * runs only set a flag. Each tick refreshes once if the flag is set, or stops the timer if not.
 */
using System;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Mobile.Domain.Connection;
using Mobile.Domain.Timers;

namespace Mobile.Infrastructure.Network.Ping {
	public class ConnectionErrorsPingService : IConnectionErrorsPingService {
		
		public static readonly TimeSpan PingInterval = 1.Minute();
		
		private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
		private readonly IKnownServersPingMonitor _knownServersPingMonitor;
		private readonly IActiveStateMainThreadTimer _timer;

		private bool _receivedConnectionError;
		
		public ConnectionErrorsPingService(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
										   IKnownServersPingMonitor knownServersPingMonitor,
										   IActiveStateMainThreadTimerFactory timerFactory) {
			_cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
			_knownServersPingMonitor = knownServersPingMonitor;
			_timer = timerFactory.Create(ScheduleMode.Repeating);
			_timer.Interval = PingInterval;
			_timer.Tick += OnTimerTick;
			_cIdMainConnectionStatusProvider.LoginError += OnCidLoginError;
		}

		private void OnCidLoginError(Error obj) {
			if (_timer.IsStarted) {
				_receivedConnectionError = true;
				return;
			}
			_knownServersPingMonitor.ForceRefresh();
			_timer.Start();
			
		}

		/// <summary>
		/// Example: errors at 0, 10 and 30 seconds give refreshes at 0 and 60 seconds. With no
		/// further errors, the tick at 120 seconds stops the timer.
		/// </summary>
		private void OnTimerTick() {
			if (_receivedConnectionError) {
				_knownServersPingMonitor.ForceRefresh();
				_receivedConnectionError = false;
				return;
			}
			_timer.Stop();
		}

		public void Dispose() {
			_timer.Tick -= OnTimerTick;
			_cIdMainConnectionStatusProvider.LoginError -= OnCidLoginError;
			_timer.Dispose();
		}
	}
}
