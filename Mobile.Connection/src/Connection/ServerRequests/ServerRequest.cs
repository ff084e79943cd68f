/*
 * Tracks one sent request by its command id and turns the matching reply, or a disconnect, into
 * one outcome. It listens to the final inbound handler from construction. A reply with the same
 * CmdId becomes Success or a translated error, and a disconnect becomes NetworkError; either one
 * unsubscribes both listeners. The outcome is stored under a lock, so handlers that subscribe
 * afterwards are called at once instead of being queued.
 */
using System;
using Core.Protobuf.Common;
using Core.Tools.Extensions;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Handlers.Inbound;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.ServerRequests
{
    public sealed class ServerRequest : IServerRequest
    {
        private readonly IFinalInboundHandler _finalInboundHandler;
        private readonly IProtoErrorCodeTranslator _protoErrorCodeTranslator;
        private readonly object _sync = new object();
        private bool _isExecuted;
        private OperationResultArgs _result;
        
        public event Action<OperationResultArgs> Complete
        {
            add
            {
                // The reply can come (on the connection's thread) before its caller subscribes: a late
                // subscriber gets the outcome at once.
                lock (_sync)
                {
                    if (!_isExecuted)
                    {
                        _complete += value;
                        return;
                    }
                }
                value(_result);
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
                lock (_sync)
                {
                    if (!_isExecuted)
                    {
                        _success += value;
                        return;
                    }
                }
                // A late Success handler runs only when the stored outcome is Success; after an
                // error or a disconnect it is dropped without being called.
                if (_result.OperationResult == OperationResult.Success)
                {
                    value();
                }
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
            _finalInboundHandler.On<ReceivedResponseOrEventPipelineMessage>().Received += OnFinalInboundStreamHandlerMessageReceived;
            _finalInboundHandler.On<DisconnectedMessage>().Received += OnDisconnectedMessageReceived;
        }

        private void OnDisconnectedMessageReceived(DisconnectedMessage pipelineClosedMessage)
        {
            // Set before raising, so a handler subscribing during the callback gets the outcome at once.
            Execute(new OperationResultArgs(OperationResult.NetworkError));
            Dispose();
        }

        private void OnFinalInboundStreamHandlerMessageReceived(ReceivedResponseOrEventPipelineMessage orEventPipelineMessage)
        {
            // Replies for other requests are ignored and the subscription stays, so this request
            // keeps waiting.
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
                Dispose();
            }
        }

        private void HandleSuccess(ReceivedResponseOrEventPipelineMessage orEventPipelineMessage)
        {
            // Execute raises Complete first and returns the Success handlers, which are raised
            // here, so on a good reply every Complete handler runs before any Success handler.
            Execute(new OperationResultArgs(OperationResult.Success, orEventPipelineMessage.ResponseOrEvent)).Raise();
        }

        private void HandleError(ReceivedResponseOrEventPipelineMessage orEventPipelineMessage, IErrorResponse errorResponse)
        {
            var operationResult = _protoErrorCodeTranslator.Translate(errorResponse.ErrorCode);
            // The Success handlers that Execute returns are discarded here, so an error reply
            // raises only Complete. For example, a code that the translator maps to
            // ConnectionError reaches Complete handlers as ConnectionError.
            Execute(new OperationResultArgs(operationResult, orEventPipelineMessage.ResponseOrEvent));
        }

        /// <summary>Keeps the outcome, raises Complete and gives the Success handlers to raise next.</summary>
        private Action Execute(OperationResultArgs args)
        {
            Action<OperationResultArgs> complete;
            Action success;
            // Handlers are copied under the lock but raised after it is released, so subscribers
            // on other threads are not held up while callbacks run, and anyone who subscribes from
            // now on takes the immediate path.
            lock (_sync)
            {
                _result = args;
                _isExecuted = true;
                complete = _complete;
                success = _success;
            }
            complete.Raise(args);
            return success;
        }

        private void Dispose()
        {
            // Unsubscribing both keeps later replies or disconnects from reaching this request.
            _finalInboundHandler.On<ReceivedResponseOrEventPipelineMessage>().Received -= OnFinalInboundStreamHandlerMessageReceived;
            _finalInboundHandler.On<DisconnectedMessage>().Received -= OnDisconnectedMessageReceived;
        }
    }
}
