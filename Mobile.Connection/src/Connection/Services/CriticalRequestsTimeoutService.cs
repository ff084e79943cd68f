/*
 * Watches outstanding critical requests and disconnects when the connection goes silent. Sending a
 * request bumps a counter and starts a 3-second request timer unless a timer is already running.
 * Bytes from the socket restart that timer while requests are open. If it fires, a proxy ping is
 * sent and a 1-second ping timer starts; if that timer fires too, the pipeline disconnects with
 * HostNotAvailable. When the open count returns to zero, both timers stop.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Connection.Connection.PipelineManagement;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises.Requests;

namespace Mobile.Connection.Connection.Services
{
    [Export(InstanceKind.Transient, typeof(ICriticalRequestsTimeoutService))]
    public class CriticalRequestsTimeoutService : ICriticalRequestsTimeoutService, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CriticalRequestsTimeoutService));
        private readonly TimeSpan _criticalPingTimeout = 1.Second();
        private readonly IPowerConsumingMainThreadTimer _criticalPingTimer;
        private readonly TimeSpan _criticalRequestTimeout = 3.Seconds();
        private readonly IPowerConsumingMainThreadTimer _criticalRequestTimer;
        private readonly IPipelineManager _pipelineManager;
        private readonly ISocketBytesReceivedEventSource _socketBytesReceivedEventSource;
        /// <summary>
        /// Incremented for each sent request and decremented for each completion; received bytes
        /// restart the timers only while it is above zero.
        /// </summary>
        private int _uncompletedRequestsCount;

        public CriticalRequestsTimeoutService(IPipelineManager pipelineManager, IPowerConsumingMainThreadTimerFactory timerFactory, ISocketBytesReceivedEventSource socketBytesReceivedEventSource)
        {
            _pipelineManager = pipelineManager;
            _socketBytesReceivedEventSource = socketBytesReceivedEventSource;
            _criticalPingTimer = timerFactory.Create(OnCriticalPingTimerTick, _criticalPingTimeout, false, TimerPriority.Normal, ScheduleMode.FixedDelay);
            _criticalRequestTimer = timerFactory.Create(OnCriticalRequestTimerTick, _criticalRequestTimeout, false, TimerPriority.Normal, ScheduleMode.FixedDelay);
            _socketBytesReceivedEventSource.BytesReceived += RestartTimerIfNeeded;
        }

        public void OnRequestSent(IServerRequest request)
        {
            _logger.Info("New critical request is send");
            _uncompletedRequestsCount++;
            // Completion, whether success or failure, decrements the count. For example, two
            // requests sent and one completed leave the count at 1, so the timers keep running.
            request.OnComplete(OnRequestCompleted);

            if (!AreTimersStarted())
            {
                _logger.Info("Start CriticalRequestTimer");
                _criticalRequestTimer.Start();
            }
        }

        private bool AreTimersStarted()
        {
            return _criticalPingTimer.IsStarted || _criticalRequestTimer.IsStarted;
        }

        private void RestartTimerIfNeeded()
        {
            if (_uncompletedRequestsCount == 0)
                return;

            _logger.Info("Bytes were received from the socket. Restart timer");
            // Both timers are stopped first, which cancels a pending ping timeout. Received bytes
            // count as a sign of life, so the 3-second wait starts over.
            StopTimers();
            _criticalRequestTimer.Start();
        }

        private void OnCriticalPingTimerTick()
        {
            _logger.Info("Critical ping timer tick. Disconnect");
            _criticalPingTimer.Stop();
            _pipelineManager.Disconnect(DisconnectReason.HostNotAvailable);
        }

        private void OnCriticalRequestTimerTick()
        {
            _logger.Info("Critical request timer tick. Send ProtoProxyPingReq");
            // Stopped before the ping so only the 1-second ping timer runs. For example, a request
            // sent at 0 s with no bytes received leads to a ping at 3 s and a disconnect at 4 s,
            // unless bytes arrive first.
            _criticalRequestTimer.Stop();
            _pipelineManager.SendRequest(new ProtoProxyPingReq());
            _criticalPingTimer.Start();
        }

        private void OnRequestCompleted(OperationResultArgs args)
        {
            _logger.Info("Critical request is completed");
            _uncompletedRequestsCount--;
            if (_uncompletedRequestsCount == 0)
            {
                _logger.Info("No processing requests. Stop timers");
                StopTimers();
            }
        }

        private void StopTimers()
        {
            if (_criticalPingTimer.IsStarted)
                _criticalPingTimer.Stop();
            if (_criticalRequestTimer.IsStarted)
                _criticalRequestTimer.Stop();
        }

        public void Dispose()
        {
            // After these removals, neither byte events nor timer ticks reach this instance.
            _socketBytesReceivedEventSource.BytesReceived -= RestartTimerIfNeeded;
            _criticalRequestTimer.Tick -= OnCriticalRequestTimerTick;
            _criticalPingTimer.Tick -= OnCriticalPingTimerTick;
            _criticalRequestTimer.Dispose();
            _criticalPingTimer.Dispose();
        }
    }
}
