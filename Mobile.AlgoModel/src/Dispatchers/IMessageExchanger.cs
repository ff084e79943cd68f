using System;
using Mobile.AlgoModel.Messages;

namespace Mobile.AlgoModel.Dispatchers
{
    public interface IMessageExchanger
    {
        void Subscribe<TMessage>(Action<TMessage> handler) where TMessage : Message;

        void Unsubscribe<TMessage>(Action<TMessage> handler) where TMessage : Message;

        /// <summary>
        /// Sends a request; the response comes to the subscribers of TResponse and to responseHandler
        /// when one is given.
        /// </summary>
        void SendMessageWithResponse<TRequest, TResponse>(TRequest request, Action<TResponse> responseHandler)
            where TRequest : Message
            where TResponse : Message;
    }
}
