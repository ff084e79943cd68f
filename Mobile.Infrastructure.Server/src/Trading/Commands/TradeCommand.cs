using System;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Infrastructure.Server.Trading.Commands
{
    /// <summary>
    /// Sends its request over the server connection and follows the execution events that answer it (those with
    /// the request's client message id): an error, or an error reply to the request, raises Error; an accepted
    /// order raises OrderAccepted; the final answer raises Done.
    /// </summary>
    public abstract class TradeCommand : ITradeCommand
    {
        private readonly TradeCommandContext _context;
        private readonly object _request;
        private IServerRequest _serverRequest;
        private IDisposable _executionEventSubscription;

        protected TradeCommand(TradeCommandContext context, string symbolName, object request)
        {
            _context = context;
            SymbolName = symbolName;
            _request = request;
        }

        public string SymbolName { get; }

        public event Action<ITradeCommand> Done;

        public event Action<ITradeCommand, OrderErrorEventArgs> Error;

        public void Execute()
        {
            _executionEventSubscription = _context.ServerCommunicator.RegisterCallback<ProtoExecutionEvent>(OnExecutionEvent);
            _serverRequest = _context.ServerCommunicator.SendRequest(_request);
            _serverRequest.Complete += OnRequestComplete;
        }

        /// <summary>Whether this answer ends the command; any answer does unless a command waits for a fill.</summary>
        protected virtual bool IsFinal(ProtoExecutionEvent executionEvent) => true;

        protected virtual void OnOrderAccepted()
        {
        }

        private void OnRequestComplete(OperationResultArgs args)
        {
            // A successful reply is an execution event, handled by OnExecutionEvent.
            if (!args.Succeed)
            {
                Finish();
                Error.Raise(this, new OrderErrorEventArgs(_context.ServerErrorTranslator.Translate(args)));
            }
        }

        private void OnExecutionEvent(ProtoExecutionEvent executionEvent, string clientMessageId)
        {
            if (clientMessageId == null || clientMessageId != _serverRequest?.ClientMessageId)
            {
                return;
            }

            var error = _context.ExecutionEventErrorExtractor.Extract(executionEvent);
            if (error != null)
            {
                Finish();
                Error.Raise(this, new OrderErrorEventArgs(error));
                return;
            }

            if (executionEvent.Order?.OrderStatus == ProtoOrderStatus.Accepted)
            {
                OnOrderAccepted();
            }

            if (IsFinal(executionEvent))
            {
                Finish();
                Done.Raise(this);
            }
        }

        private void Finish()
        {
            _serverRequest.Complete -= OnRequestComplete;
            _executionEventSubscription?.Dispose();
        }
    }
}
