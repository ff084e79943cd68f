/*
 * Routes chart messages to callbacks registered for their exact runtime type, and runs those
 * callbacks through the UI thread dispatcher. Subscribe, Publish and ReceiveAllMessages share the
 * callback map and a pending list, all under one lock. A message whose type has no subscriber yet
 * is parked in the pending list. ReceiveAllMessages publishes the parked messages again, so a
 * caller subscribes first and then calls it to deliver earlier messages.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Callbacks;
using Core.Tools.Cancellation;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Chart.ChartDispatcher
{
    [Export(InstanceKind.AgentDependent, "Chart", typeof(IChartMessageDispatcher))]
    public class ChartMessageDispatcher : IChartMessageDispatcher
    {
        private readonly Dictionary<System.Type, List<ICallbackWrapper>> _callbacks = new();
        private readonly object _syncObject = new();
        private readonly List<object> _unhandledMessagesList = new();
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        
        public ChartMessageDispatcher(IUIThreadDispatcher uiThreadDispatcher, IMainThreadDispatcher mainThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void Subscribe<TMessage>(Action<TMessage> callback)
        {
            lock (_syncObject)
            {
                var messageType = typeof(TMessage);

                if (!_callbacks.TryGetValue(messageType, out var callbacksList))
                {
                    callbacksList = new List<ICallbackWrapper>();
                    _callbacks.Add(messageType, callbacksList);
                }

                callbacksList.Add(new CallbackWrapper<TMessage>(callback));
            }
        }

        public void Publish(IToUIThreadMessage message)
        {
            Publish(message, _uiThreadDispatcher);
        }

        public void ReceiveAllMessages()
        {
            object[] unhandledMessagesArray;

            lock (_syncObject)
            {
                // Snapshot and clear the list under the lock, then publish outside it. A message
                // that still has no subscriber is added back to the list by Publish.
                unhandledMessagesArray = _unhandledMessagesList.ToArray();
                _unhandledMessagesList.Clear();
            }

            foreach (var message in unhandledMessagesArray)
            {
                Publish(message, _uiThreadDispatcher);
            }
        }

        private void Publish<TMessage>(TMessage message, IThreadDispatcher publishDispatcher)
        {
            ICallbackWrapper[] subscribersCopy;

            lock (_syncObject)
            {
                // Lookup uses the exact runtime type, not TMessage, because ReceiveAllMessages
                // passes plain objects. A subscriber to a base type or interface never matches.
                var type = message.GetType();

                if (!_callbacks.TryGetValue(type, out var subscribersList))
                {
                    _unhandledMessagesList.Add(message);
                    return;
                }

                // The copy lets callbacks run without the lock, and a concurrent Subscribe cannot
                // change the list while it is being iterated.
                subscribersCopy = subscribersList.ToArray();
            }

            publishDispatcher.ExecuteAsync(() =>
            {
                foreach (var subscriber in subscribersCopy)
                {
                    subscriber.Invoke(message);
                }
            }, DispatcherPriority.Normal, PublicCancellationToken.None);
        }
    }
}
