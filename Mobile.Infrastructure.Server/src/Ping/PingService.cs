/*
 * Runs a ping loop over the server communicator. It sends a request, waits for the reply, then
 * sends the next one one second after the reply. A stopwatch and a timeout timer are restarted
 * with each request. The timeout raises OnPingTimeout with the time elapsed, and a reply raises
 * PingReceived with the server-reported ping time. Losing readiness stops both timers, and
 * regaining it restarts the send timer. Subclasses must call OnPingResponse from their reply
 * callback and release that callback in OnDispose.
 */
using System;
using Mobile.Connection.Connection.Responses;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Core.Tools.Extensions;
using Core.Tools.Threading.Timers.PowerConsuming;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Server.Ping
{
	public abstract class PingService : ReadyStatusWrapper
	{
		private readonly IPowerConsumingMainThreadTimer _pingTimeoutTimer;
		private readonly IPowerConsumingMainThreadTimer _sendPingTimer;
		private readonly IStopwatch _timeoutStopwatch;
		protected readonly IServerCommunicator ServerCommunicator;
		private TimeSpan _lastPingTime = TimeSpan.Zero;

		protected PingService(IServerCommunicator serverCommunicator, IPowerConsumingMainThreadTimerFactory timerFactory,
		                      IStopwatchFactory stopWatchFactory) : base(serverCommunicator)
		{
			_timeoutStopwatch = stopWatchFactory.Create();
			ServerCommunicator = serverCommunicator;
			_sendPingTimer = timerFactory.Create(SendPingRequest, 1.Seconds());
			_pingTimeoutTimer = timerFactory.Create(PingTimeout, 1.Seconds());
			IsReadyChanged += OnIsReadyChanged;
			// OnIsReadyChanged fires only on a change, so an already-ready connection gets its
			// first ping here.
			if (ServerCommunicator.IsReady)
			{
				SendPingRequest();
			}
		}

		public event Action<TimeSpan> PingReceived;

		public event Action<TimeSpan> OnPingTimeout;
		public event Action PingSent;

		private void OnIsReadyChanged()
		{
			if (IsReady)
			{
				_sendPingTimer.Start();
			}
			else
			{
				_sendPingTimer.Stop();
				_pingTimeoutTimer.Stop();
			}
		}

		private void PingTimeout()
		{
			OnPingTimeout.Raise(_timeoutStopwatch.Elapsed);
		}

		private void SendPingRequest()
		{
			// A send-timer tick can arrive after the connection drops, so the guard skips the
			// send.
			if (!ServerCommunicator.IsReady)
				return;

			ServerCommunicator.SendRequestWithoutSubscription(CreatePingRequest());
			_sendPingTimer.Stop();
			PingSent.Raise();
			// The timeout adapts to the last measured ping. After a 400 ms ping the next wait is
			// 1.4 s. Before any reply, the wait is 1 s.
			_pingTimeoutTimer.Interval = 1.Second() + _lastPingTime;
			_pingTimeoutTimer.Start();
			_timeoutStopwatch.Restart();
		}

		protected abstract object CreatePingRequest();

		protected void OnPingResponse(PingResponse pingResponse, string cmdId)
		{
			// Stopping the timeout timer first means a reply cancels any pending OnPingTimeout for
			// this request.
			_pingTimeoutTimer.Stop();
			_timeoutStopwatch.Stop();
			_lastPingTime = pingResponse.PingTime;
			PingReceived.Raise(_lastPingTime);
			// The next request goes out only after this reply. A timeout does not start the send
			// timer, so after a timeout the loop restarts only when a reply comes or readiness
			// changes.
			_sendPingTimer.Start();
		}

		public override void Dispose()
		{
			base.Dispose();
			IsReadyChanged -= OnIsReadyChanged;
			_sendPingTimer.Tick -= SendPingRequest;
			_pingTimeoutTimer.Tick -= PingTimeout;
			_sendPingTimer.Dispose();
			_pingTimeoutTimer.Dispose();
			OnDispose();
		}

		protected abstract void OnDispose();
	}
}
