/*
 * Keeps an id-keyed dictionary of pending orders in step with the server and reports each change
 * through OrderUpdatedEvent. Two paths write to the dictionary. Execution events create, update or
 * remove entries. The reconcile reply fetched by RequestOrders only adds pending orders that are
 * not yet present. Both paths translate orders asynchronously under one cancellation token that
 * Dispose cancels, and Dispose also detaches every handler the constructor attached.
 */
using System;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Events.Simple;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;
using Mobile.Domain.Trading.Orders;
using Mobile.Infrastructure.Server.Orders;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Repositories.Orders
{
    /// <summary>
    /// The account's pending (limit, stop and stop-limit) orders, kept from the server's
    /// execution events: an accepted pending order is added or updated, a filled, cancelled,
    /// expired or rejected one is removed. A change of trader account empties the list; each time
    /// the server connection becomes ready the open orders are requested (ProtoReconcileReq).
    /// </summary>
    public sealed class PendingOrderRepository : IPendingOrderRepository, IOrderRepositoryRealTimeEventsProvider,
        IRepositoryForContextWatcher<IOrder>, IDisposable
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IExecutionEventValidator _executionEventValidator;
        private readonly IProtoOrderToOrderAsyncTranslator _orderTranslator;
        private readonly IPrivateCancellationToken _cancellationToken;
        /// <summary>
        /// Keyed by order id. An entry is removed only by a non-pending execution event for that id
        /// or by a change of trader account.
        /// </summary>
        private readonly RepositoryDomainObjectsDictionary<IOrder> _items = new RepositoryDomainObjectsDictionary<IOrder>();
        /// <summary>
        /// Raised with Created for a new pending id, Modified for a partial fill, and Filled or
        /// Deleted when an order stops being pending.
        /// </summary>
        private readonly SimpleEvent<OrderUpdatedEventArgs> _orderUpdatedEvent = new SimpleEvent<OrderUpdatedEventArgs>();
        private bool _isLoading;

        public PendingOrderRepository(IServerCommunicator serverCommunicator,
            IServerConnectionStatusProvider serverConnectionStatusProvider, IExecutionEventValidator executionEventValidator,
            IProtoOrderToOrderAsyncTranslator orderTranslator, IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _serverCommunicator = serverCommunicator;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _executionEventValidator = executionEventValidator;
            _orderTranslator = orderTranslator;
            _cancellationToken = cancellationTokenFactory.Create();
            _serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnExecutionEvent);
            _serverConnectionStatusProvider.CurrentTraderAccountChanged += OnCurrentTraderAccountChanged;
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;

            // Covers construction while the communicator is already ready, when no ready-change
            // event may follow to request the orders.
            if (_serverCommunicator.IsReady)
            {
                RequestOrders();
            }
        }

        public IRepositoryItems<IOrder> Items => _items;

        public ISimpleEvent<OrderUpdatedEventArgs> OrderUpdatedEvent => _orderUpdatedEvent;

        public event Action<OrderErrorType, IOrder> OrderError;

        /// <summary>True while the open orders requested on connection are being received.</summary>
        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                // An equal value returns early, so IsLoadingChanged fires only on a real change.
                // For example, a false written after loading has already ended raises nothing.
                if (_isLoading == value)
                    return;
                _isLoading = value;
                IsLoadingChanged?.Invoke();
            }
        }

        public event Action IsLoadingChanged;

        /// <summary>
        /// The handler is async void, so the communicator's call returns at the first await.
        /// Several events can be in translation at once and may finish in a different order than
        /// they arrived.
        /// </summary>
        private async void OnExecutionEvent(ProtoExecutionEvent executionEvent, string cmdId)
        {
            if (executionEvent.Order == null || !_executionEventValidator.CanUpdateFrom(executionEvent))
            {
                return;
            }

            var order = await _orderTranslator.TranslateAsync(executionEvent.Order, _cancellationToken.PublicToken).HandleCancellation();
            if (order == null)
            {
                return;
            }

            // existing stays null for an unknown id. The lookup runs after the await, so it
            // reflects changes made while this order was being translated.
            _items.TryGetValue(order.Id, out var existing);

            if (order.IsPending)
            {
                if (existing is Order existingOrder)
                {
                    // Updating in place keeps the instance that listeners already hold, instead of
                    // replacing it with the new translation.
                    existingOrder.Update(order);
                    // A pending order's Modified update is read as a partial fill (an amended order is only updated).
                    if (executionEvent.ExecutionType == ProtoExecutionType.OrderPartialFill)
                    {
                        _orderUpdatedEvent.Raise(new OrderUpdatedEventArgs(existingOrder, OrderUpdateType.Modified));
                    }
                }
                else
                {
                    // On the first sighting of a pending id, the freshly translated instance is
                    // stored and announced as Created.
                    _items.Add(order);
                    _orderUpdatedEvent.Raise(new OrderUpdatedEventArgs(order, OrderUpdateType.Created));
                }

                return;
            }

            // A non-pending order whose id is not held needs no removal, so nothing is raised for
            // it.
            if (existing == null)
            {
                return;
            }

            // The removed order carries its final status (filled, cancelled, ...), which those told of the removal read.
            (existing as Order)?.Update(order);
            _items.RemoveByKey(order.Id);
            // The event carries the new translation, not the removed instance. A Filled status
            // maps to Filled, and every other final status maps to Deleted.
            _orderUpdatedEvent.Raise(new OrderUpdatedEventArgs(order,
                order.Status == OrderStatus.Filled ? OrderUpdateType.Filled : OrderUpdateType.Deleted));
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            if (_serverCommunicator.IsReady)
            {
                RequestOrders();
            }
        }

        /// <summary>
        /// IsLoading goes true before the request is sent. It goes back to false on failure, on a
        /// reply of the wrong type, or after the last order in the reply has been processed.
        /// </summary>
        private void RequestOrders()
        {
            IsLoading = true;
            _serverCommunicator.SendRequestAsPromise(new ProtoReconcileReq()).OnFailure(() => IsLoading = false).OnSuccess(async result =>
            {
                if (!(result.Response is ProtoReconcileRes reconcileRes))
                {
                    IsLoading = false;
                    return;
                }

                foreach (var protoOrder in reconcileRes.Order)
                {
                    // Orders are translated one at a time in reply order, and each is awaited
                    // before the next begins.
                    var order = await _orderTranslator.TranslateAsync(protoOrder, _cancellationToken.PublicToken).HandleCancellation();
                    // Ids already known, for example from execution events that arrived first, are
                    // skipped, so reconcile never overwrites or re-announces them. Non-pending
                    // orders in the reply are ignored.
                    if (order != null && order.IsPending && !_items.ContainsKey(order.Id))
                    {
                        _items.Add(order);
                        _orderUpdatedEvent.Raise(new OrderUpdatedEventArgs(order, OrderUpdateType.Created));
                    }
                }

                IsLoading = false;
            });
        }

        private void OnCurrentTraderAccountChanged()
        {
            // The dictionary is emptied without raising OrderUpdatedEvent for the orders it drops.
            _items.Clear();
        }

        public void Dispose()
        {
            // The token is cancelled first, so translations still being awaited see a cancelled
            // token before the handlers are detached.
            _cancellationToken.Cancel();
            _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnExecutionEvent);
            _serverConnectionStatusProvider.CurrentTraderAccountChanged -= OnCurrentTraderAccountChanged;
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
        }
    }
}
