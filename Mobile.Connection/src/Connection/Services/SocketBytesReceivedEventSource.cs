/*
 * Turns a notice that socket bytes arrived into a BytesReceived event raised on the main thread.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.Connection.Connection.Services
{
    [Export(InstanceKind.Singleton, typeof(ISocketBytesReceivedEventSource))]
    public class SocketBytesReceivedEventSource : ISocketBytesReceivedEventSource
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public SocketBytesReceivedEventSource(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }
        
        public void RaiseInMainThread()
        {
            // Each call queues its own raise at normal priority and does not wait for it, so
            // subscribers run later on the main thread, not on the caller's thread.
            _mainThreadDispatcher.ExecuteAsync(Raise, DispatcherPriority.Normal, PublicCancellationToken.None);
        }
        
        public event Action BytesReceived;

        private void Raise()
        {
            BytesReceived?.Raise();
        }
    }
}
