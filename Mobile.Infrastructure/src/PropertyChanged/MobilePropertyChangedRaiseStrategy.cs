/*
 * Raises PropertyChanged events by queuing each handler call on the UI thread dispatcher at
 * BelowNormal priority instead of invoking the handler in place. A null handler means no
 * subscribers, so nothing is queued.
 */
using System.ComponentModel;
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.NotifyPropertyChanged;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.PropertyChanged
{
    [Export(InstanceKind.SingleInstance, typeof(INotifyPropertyChangedRaiseStrategy))]
    public class MobilePropertyChangedRaiseStrategy : INotifyPropertyChangedRaiseStrategy
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public MobilePropertyChangedRaiseStrategy(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void Raise(PropertyChangedEventHandler handler, INotifyPropertyChanged obj, PropertyChangedEventArgs args)
        {
            if (handler == null) return;

#pragma warning disable 4014
            // The returned task is left unawaited, so warning 4014 is silenced around this call.
            _uiThreadDispatcher.ExecuteAsync(() => handler(obj, args), DispatcherPriority.BelowNormal, CancellationToken.None);
#pragma warning restore 4014
        }
    }
}
