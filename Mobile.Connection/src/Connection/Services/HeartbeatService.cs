/*
 * Sends a heartbeat event through the pipeline manager on each tick of a main-thread timer created
 * with a 60-second interval. IsStarted makes Start and Stop idempotent. Start builds a fresh
 * timer, and Stop detaches the tick handler and disposes the timer, so a later Start creates a new
 * one.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.PipelineManagement;

namespace Mobile.Connection.Connection.Services
{
    [Export(InstanceKind.Transient, typeof(IHeartbeatService))]
    public class HeartbeatService : IHeartbeatService
    {
        private readonly IPipelineManager _pipelineManager;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
        private IPowerConsumingMainThreadTimer _timer;

        public HeartbeatService(IPowerConsumingMainThreadTimerFactory timerFactory, IPipelineManager pipelineManager)
        {
            _timerFactory = timerFactory;
            _pipelineManager = pipelineManager;
        }

        public bool IsStarted { get; private set; }

        public void Start()
        {
            if (IsStarted)
            {
                return;
            }
            // Any earlier timer was already disposed by Stop, because a second Start while started
            // returns above.
            _timer = _timerFactory.Create(OnTick, 60.Seconds());
            IsStarted = true;
        }

        public void Stop()
        {
            if (!IsStarted)
            {
                return;
            }
            _timer.Tick -= OnTick;
            _timer.Dispose();
            IsStarted = false;
        }

        private void OnTick()
        {
            _pipelineManager.SendMessage(new SendRequestMessage(new ProtoHeartbeatEvent()));
        }
    }
}
