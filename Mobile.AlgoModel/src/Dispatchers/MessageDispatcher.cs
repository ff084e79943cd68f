using System;
using System.Collections.Generic;
using Mobile.AlgoModel.Messages;

namespace Mobile.AlgoModel.Dispatchers
{
    /// <summary>
    /// Delivers each message at once, on the sending thread, to the handlers subscribed to its type or
    /// a base type, in the order they subscribed.
    /// </summary>
    public sealed class MessageDispatcher : IMessageDispatcher
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public void Subscribe<TMessage>(Action<TMessage> handler) where TMessage : Message
        {
            _subscriptions.Add(new Subscription(typeof(TMessage), handler, message => handler((TMessage)message)));
        }

        public void Unsubscribe<TMessage>(Action<TMessage> handler) where TMessage : Message
        {
            var index = _subscriptions.FindIndex(s => s.MessageType == typeof(TMessage) && s.Handler.Equals(handler));
            if (index >= 0)
            {
                _subscriptions.RemoveAt(index);
            }
        }

        public void Send(Message message)
        {
            foreach (var subscription in _subscriptions.ToArray())
            {
                if (subscription.MessageType.IsInstanceOfType(message))
                {
                    subscription.Invoke(message);
                }
            }
        }

        private sealed record Subscription(Type MessageType, Delegate Handler, Action<Message> Invoke);
    }
}
