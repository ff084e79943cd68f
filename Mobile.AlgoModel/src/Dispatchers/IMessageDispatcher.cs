/*
 * Contract for typed message passing: handlers are added and removed per message type, and Send
 * puts a message out.
 */
using System;
using Mobile.AlgoModel.Messages;

namespace Mobile.AlgoModel.Dispatchers
{
    public interface IMessageDispatcher
    {
        void Subscribe<TMessage>(Action<TMessage> handler) where TMessage : Message;

        void Unsubscribe<TMessage>(Action<TMessage> handler) where TMessage : Message;

        void Send(Message message);
    }
}
