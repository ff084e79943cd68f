/*
 * Implements IMessageExchanger by passing every call straight to one IMessageDispatcher. It adds a
 * request-and-response helper that subscribes a one-shot handler for the response type before
 * sending the request.
 */
using System;
using Mobile.AlgoModel.Messages;

namespace Mobile.AlgoModel.Dispatchers
{
    public sealed class MessageHandlingStrategy : IMessageExchanger
    {
        private readonly IMessageDispatcher _messageDispatcher;

        public MessageHandlingStrategy(IMessageDispatcher messageDispatcher)
        {
            _messageDispatcher = messageDispatcher;
        }

        public void Subscribe<TMessage>(Action<TMessage> handler) where TMessage : Message
        {
            _messageDispatcher.Subscribe(handler);
        }

        public void Unsubscribe<TMessage>(Action<TMessage> handler) where TMessage : Message
        {
            _messageDispatcher.Unsubscribe(handler);
        }

        public void SendMessageWithResponse<TRequest, TResponse>(TRequest request, Action<TResponse> responseHandler)
            where TRequest : Message
            where TResponse : Message
        {
            if (responseHandler != null)
            {
                // Declared as null first so the lambda can refer to itself and unsubscribe exactly
                // this delegate.
                Action<TResponse> once = null;
                once = response =>
                {
                    _messageDispatcher.Unsubscribe(once);
                    responseHandler(response);
                };
                // Subscribing before Send catches a response delivered while Send runs. The first
                // TResponse seen after this point goes to responseHandler, whether or not this
                // request caused it. With a null handler nothing is subscribed and the request is
                // only sent.
                _messageDispatcher.Subscribe(once);
            }
            _messageDispatcher.Send(request);
        }

        /// <summary>Sends a message that expects no answer.</summary>
        public void Send(Message message)
        {
            _messageDispatcher.Send(message);
        }
    }
}
