/*
 * Listens for server execution events and raises OrderFilled with the translated order when a
 * validated event reports a filled order. Translation is asynchronous and runs under a private
 * cancellation token. Dispose cancels that token before it unregisters the callback.
 */
using System;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection;
using Mobile.Domain.Trading.Orders;
using Mobile.Infrastructure.Server.Orders;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Repositories.Orders
{
    /// <summary>
    /// Follows the server's execution events and tells when an order of the account was filled.
    /// It loads nothing up front, so it is never loading.
    /// </summary>
    public sealed class OrderRepository : IOrderRepository, IOrderRepositoryJournalEventsProvider,
        IOrderRepositoryRealTimeEventsProvider, IDisposable
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IExecutionEventValidator _executionEventValidator;
        private readonly IProtoOrderToOrderAsyncTranslator _orderTranslator;
        private readonly IPrivateCancellationToken _cancellationToken;

        public OrderRepository(IServerCommunicator serverCommunicator, IExecutionEventValidator executionEventValidator,
            IProtoOrderToOrderAsyncTranslator orderTranslator, IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _serverCommunicator = serverCommunicator;
            _executionEventValidator = executionEventValidator;
            _orderTranslator = orderTranslator;
            _cancellationToken = cancellationTokenFactory.Create();
            _serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnExecutionEvent);
        }

        public bool IsLoading => false;

        public event Action IsLoadingChanged;

        public event Action<OrderFilledEventArgs> OrderFilled;

        /// <summary>
        /// Three checks run in order: the event must carry an order, pass the validator, and report
        /// Filled status. Any other event, such as a partial fill or a cancellation, is ignored
        /// before any translation starts.
        /// </summary>
        private async void OnExecutionEvent(ProtoExecutionEvent executionEvent, string cmdId)
        {
            if (executionEvent.Order == null || !_executionEventValidator.CanUpdateFrom(executionEvent) ||
                executionEvent.Order.OrderStatus != ProtoOrderStatus.Filled)
            {
                return;
            }

            // The handler is async void, so the communicator's call returns at this await and
            // OrderFilled fires later. An exception thrown after this point does not reach the
            // caller that delivered the event.
            var order = await _orderTranslator.TranslateAsync(executionEvent.Order, _cancellationToken.PublicToken).HandleCancellation();
            if (order != null)
            {
                OrderFilled?.Invoke(new OrderFilledEventArgs(order));
            }
        }

        public void Dispose()
        {
            // The token is cancelled first, so translations still being awaited see a cancelled
            // token before the callback is removed.
            _cancellationToken.Cancel();
            _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnExecutionEvent);
        }
    }
}
