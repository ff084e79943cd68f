/*
 * Mirrors a value source that is used on the main thread into a copy that can be read from the UI
 * side. The subscription and the first read are scheduled onto the main-thread dispatcher. Each
 * refresh stores the new value under a lock and queues a notification onto the UI-thread
 * dispatcher, which raises Invalidated and then calls the InvalidatedEvent listeners. Until the
 * first scheduled refresh runs, Value returns default(T).
 */
using System;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Events;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public class UIThreadValueSource<T> : IUIThreadValueSource<T>
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IValueSource<T> _mainThreadValueSource;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        /// <summary>
        /// Listeners registered here are notified from RaiseInvalidated right after the plain
        /// Invalidated event.
        /// </summary>
        private readonly Event<IInvalidatedEventListener> _invalidatedEvent = new Event<IInvalidatedEventListener>(ThreadKind.UIThread, true);

        /// <summary>
        /// Guards _value, which the refresh path writes and any caller may read.
        /// </summary>
        private readonly object _syncObject = new object();
        private T _value;

        public UIThreadValueSource(IValueSource<T> mainThreadValueSource, IMainThreadDispatcher mainThreadDispatcher,
                                   IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainThreadValueSource = mainThreadValueSource;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;

            // Subscribing and reading inside one main-thread action keeps access to the wrapped
            // source on that dispatcher and puts the subscription in place before the first read.
            ScheduleToMainThread(() =>
                                 {
                                     _mainThreadValueSource.Invalidated += OnOriginalValueChanged;
                                     RefreshValue();
                                 });
        }

        public T Value
        {
            get
            {
                lock (_syncObject)
                    return _value;
            }
            private set
            {
                // The lock covers both the write and the scheduling, so one notification is queued
                // per stored value. A listener reads Value when its notification runs, which may
                // already be a newer value.
                lock (_syncObject)
                {
                    _value = value;
                    ScheduleToUIThread(RaiseInvalidated);
                }
            }
        }

        public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;
        public event Action Invalidated;

        private void OnOriginalValueChanged()
        {
            RefreshValue();
        }

        private void RefreshValue()
        {
            Value = _mainThreadValueSource.Value;
        }

        private void RaiseInvalidated()
        {
            Invalidated.Raise();
            _invalidatedEvent.ForEachListener(l => l.OnInvalidated());
        }

        private void ScheduleToMainThread(Action action)
        {
            // The result of ExecuteAsync is not awaited and no cancellation is possible, so
            // scheduled work runs even if nobody still needs it.
            _mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        private void ScheduleToUIThread(Action action)
        {
            _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Normal, PublicCancellationToken.None);
        }
    }
}
