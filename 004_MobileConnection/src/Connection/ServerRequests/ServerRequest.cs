using System;
using Core.Protobuf.Common;
using Core.Tools.Extensions;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Handlers.Inbound;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.ServerRequests
{
    /// <summary>
    /// One pending request matched to its reply by ClientMessageId; it completes once, on reply or
    /// disconnect.
    /// </summary>
    public sealed class ServerRequest : IServerRequest
    {
        private readonly IFinalInboundHandler _finalInboundHandler;
        private readonly IProtoErrorCodeTranslator _protoErrorCodeTranslator;
        private bool _isExecuted;
        
        public event Action<OperationResultArgs> Complete
        {
            add
            {
                // Late subscribers would never be called, so subscribing after completion throws.
                if (_isExecuted)
                {
                    throw new InvalidOperationException("ServerRequest is already executed");
                }
                _complete += value;
            }
            remove
            {
                _complete -= value;
            }
        }
        
        public event Action Success
        {
            add
            {
                if (_isExecuted)
                {
                    throw new InvalidOperationException("ServerRequest is already executed");
                }
                _success += value;
            }
            remove
            {
                _success -= value;
            }
        }

        public string ClientMessageId { get; }

        private event Action<OperationResultArgs> _complete;

        private event Action _success;

        public ServerRequest(string cmdId, IFinalInboundHandler finalInboundHandler, IProtoErrorCodeTranslator protoErrorCodeTranslator)
        {
            ClientMessageId = cmdId;
            _finalInboundHandler = finalInboundHandler;
            _protoErrorCodeTranslator = protoErrorCodeTranslator;
            // These subscriptions keep the request alive through the handler until Dispose removes
            // them.
            _finalInboundHandler.On<ReceivedResponseOrEventPipelineMessage>().Received += OnFinalInboundStreamHandlerMessageReceived;
            _finalInboundHandler.On<DisconnectedMessage>().Received += OnDisconnectedMessageReceived;
        }

        private void OnDisconnectedMessageReceived(DisconnectedMessage pipelineClosedMessage)
        {
            // Set before raising, so a handler subscribing during the callback gets the exception.
            _isExecuted = true;
            var args = new OperationResultArgs(OperationResult.NetworkError);
            // Raise is called with no subscriber check here, so behaviour with no listener depends
            // on that extension.
            _complete.Raise(args);
            Dispose();
        }

        private void OnFinalInboundStreamHandlerMessageReceived(ReceivedResponseOrEventPipelineMessage orEventPipelineMessage)
        {
            // Replies for other requests pass through untouched; this request stays subscribed.
            if (orEventPipelineMessage.CmdId == ClientMessageId)
            {
                if (orEventPipelineMessage.ResponseOrEvent is IErrorResponse errorResponse)
                {
                    HandleError(orEventPipelineMessage, errorResponse);
                }
                else
                {
                    HandleSuccess(orEventPipelineMessage);
                }
                // Unsubscribing after the first match keeps a duplicate reply from completing the
                // request twice.
                Dispose();
            }
        }

        private void HandleSuccess(ReceivedResponseOrEventPipelineMessage orEventPipelineMessage)
        {
            _isExecuted = true;
            var args = new OperationResultArgs(OperationResult.Success, orEventPipelineMessage.ResponseOrEvent);
            _complete.Raise(args);
            // Success fires only for non-error replies and after Complete.
            _success.Raise();
        }

        private void HandleError(ReceivedResponseOrEventPipelineMessage orEventPipelineMessage, IErrorResponse errorResponse)
        {
            _isExecuted = true;
            // The reply is still attached to the result, so callers can inspect the error payload.
            var operationResult = _protoErrorCodeTranslator.Translate(errorResponse.ErrorCode);
            var args = new OperationResultArgs(operationResult, orEventPipelineMessage.ResponseOrEvent);
            _complete.Raise(args);
        }

        private void Dispose()
        {
            _finalInboundHandler.On<ReceivedResponseOrEventPipelineMessage>().Received -= OnFinalInboundStreamHandlerMessageReceived;
            _finalInboundHandler.On<DisconnectedMessage>().Received -= OnDisconnectedMessageReceived;
        }
    }
}
