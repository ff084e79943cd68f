/*
 * Runs an action once when a server request completes, through the OnComplete extension. The
 * helper object lives only as long as the request's Complete event references it.
 */
using System;
using Mobile.Domain.Connection;

namespace Mobile.Domain.Promises.Requests
{
    class ServerRequestCompleteSubscription
    {
        private ServerRequestCompleteSubscription(IServerRequest serverRequest, Action<OperationResultArgs> action)
        {
            _serverRequest = serverRequest;
            _action = action;
            _serverRequest.Complete += OnComplete;
        }

        private void OnComplete(OperationResultArgs args)
        {
            // Unsubscribing before the action runs means a later Complete does not call it again,
            // even if the action throws.
            _serverRequest.Complete -= OnComplete;
            _action(args);
        }

        public static void Create(IServerRequest serverRequest, Action<OperationResultArgs> action)
        {
            // The instance is not kept; the event subscription made in the constructor holds it.
            new ServerRequestCompleteSubscription(serverRequest, action);
        }
        
        private readonly Action<OperationResultArgs> _action;
        private readonly IServerRequest _serverRequest;        
    }
    
    public static class ServerRequestExtensions
    {
        public static void OnComplete(this IServerRequest serverRequest, Action<OperationResultArgs> action)
        {
            ServerRequestCompleteSubscription.Create(serverRequest, action);
        }
    }
}
