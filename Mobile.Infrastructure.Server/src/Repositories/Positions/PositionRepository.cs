/*
 * Keeps an in-memory dictionary of open positions keyed by position id and feeds it from two
 * server inputs: a reconcile request sent whenever the communicator becomes ready, and execution
 * events the server pushes. Both paths translate proto positions asynchronously through the
 * position translator and share one private cancellation token, which Dispose cancels. A reconcile
 * result replaces the whole dictionary, while each execution event adds, updates in place or
 * removes a single entry. Readiness follows the connection: it drops when the communicator stops
 * being ready and comes back only after a reconcile succeeds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application.Events.Simple;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Diagnostics;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Positions;
using Mobile.Infrastructure.Server.Orders;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    /// <summary>
    /// The account's open positions. Each time the server connection becomes ready the open
    /// positions are requested (ProtoReconcileReq); execution events then add, update and remove
    /// them. A position closed by a filled stop-loss/take-profit order raises
    /// PositionClosedByStopLoss or PositionClosedByTakeProfit with the execution price.
    /// </summary>
    public sealed class PositionRepository : ReadyStatusProviderBase, IPositionRepository,
        IRepositoryForContextWatcher<IPosition>, IDisposable
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IExecutionEventValidator _executionEventValidator;
        private readonly IProtoPositionToPositionAsyncTranslator _positionTranslator;
        /// <summary>
        /// Created once per repository; its public token goes to every translation, so that Dispose
        /// cancels those still awaiting.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        /// <summary>
        /// Keyed by position id, since GetPositionById and the execution handler look entries up by
        /// Id; Positions and Items both expose this same instance.
        /// </summary>
        private readonly RepositoryDomainObjectsDictionary<IPosition> _items = new RepositoryDomainObjectsDictionary<IPosition>();
        private readonly SimpleEvent<PositionUpdatedArgs> _positionUpdatedEvent = new SimpleEvent<PositionUpdatedArgs>();
        private bool _isLoading;

        public PositionRepository(IServerCommunicator serverCommunicator, IExecutionEventValidator executionEventValidator,
            IProtoPositionToPositionAsyncTranslator positionTranslator, IPrivateCancellationTokenFactory cancellationTokenFactory)
            : base(ThreadKind.Main)
        {
            _serverCommunicator = serverCommunicator;
            _executionEventValidator = executionEventValidator;
            _positionTranslator = positionTranslator;
            _cancellationToken = cancellationTokenFactory.Create();
            _serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnExecutionEvent);
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;

            // A connection that is already ready raises no change event, so the first request is
            // sent from here.
            if (_serverCommunicator.IsReady)
            {
                RequestPositions();
            }
        }

        public IRepositoryItems<IPosition> Positions => _items;

        public IRepositoryItems<IPosition> Items => _items;

        public ISimpleEvent<PositionUpdatedArgs> PositionUpdatedEvent => _positionUpdatedEvent;

        public bool IsLoading
        {
            get => _isLoading;
            // The guard makes IsLoadingChanged fire only on a real change, so setting true twice
            // fires once.
            private set
            {
                if (_isLoading == value)
                    return;
                _isLoading = value;
                IsLoadingChanged?.Invoke();
            }
        }

        public event Action IsLoadingChanged;
        public event Action<IPosition, Quote> PositionClosedByStopLoss;
        public event Action<IPosition, Quote> PositionClosedByTakeProfit;

        public IPosition GetPositionById(long positionId)
        {
            // An unknown id returns null instead of throwing.
            return _items.TryGetValue(positionId, out var position) ? position : null;
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            if (_serverCommunicator.IsReady)
            {
                RequestPositions();
                return;
            }

            // Only readiness drops here; the held positions stay until the next successful
            // reconcile clears and refills them.
            IsReady = false;
        }

        private void RequestPositions()
        {
            IsLoading = true;
            // OnFailure only ends loading and leaves IsReady as it was, so readiness returns only
            // through a later successful request.
            _serverCommunicator.SendRequestAsPromise(new ProtoReconcileReq()).OnSuccess(async result =>
            {
                if (result.Response is ProtoReconcileRes reconcileRes)
                {
                    // All open positions are translated at once. For example, a reconcile listing
                    // three positions with one closed starts two translations.
                    var positions = await Task.WhenAll(reconcileRes.Position
                        .Where(p => p.PositionStatus == ProtoPositionStatus.Open)
                        .Select(p => _positionTranslator.TranslateAsync(p, _cancellationToken.PublicToken))).HandleCancellation();
                    // A null result returns before anything changes, which leaves IsLoading true
                    // and IsReady unchanged.
                    if (positions == null)
                        return;

                    // Clearing before adding makes the reconcile a replacement, not a merge;
                    // positions whose translation came back null are left out.
                    _items.Clear();
                    _items.AddRange(positions.Where(p => p != null));
                }

                IsLoading = false;
                IsReady = true;
            }).OnFailure(() => IsLoading = false);
        }

        /// <summary>
        /// Runs as async void from the server callback, so the caller does not wait for the
        /// translation.
        /// </summary>
        private async void OnExecutionEvent(ProtoExecutionEvent executionEvent, string cmdId)
        {
            if (executionEvent.Position == null || !_executionEventValidator.CanUpdateFrom(executionEvent))
            {
                return;
            }

            var position = await _positionTranslator.TranslateAsync(executionEvent.Position, _cancellationToken.PublicToken).HandleCancellation();
            if (position == null)
            {
                return;
            }

            // existing stays null when the id is unknown; both the Open branch and the removal
            // branch below depend on that.
            _items.TryGetValue(position.Id, out var existing);

            if (executionEvent.Position.PositionStatus == ProtoPositionStatus.Open)
            {
                // Updating the held Position in place keeps the instance other code already
                // references. Only this path raises PositionUpdatedEvent; a newly added position
                // shows up only through the collection.
                if (existing is Position existingPosition)
                {
                    existingPosition.Update(position);
                    _positionUpdatedEvent.Raise(new PositionUpdatedArgs(existingPosition));
                }
                else
                {
                    _items.Add(position);
                }

                return;
            }

            // Any status other than Open counts as a close. A close for a position that isn't held
            // is ignored and raises no protection event.
            if (existing == null)
            {
                return;
            }

            _items.RemoveByKey(position.Id);
            // Passes the held instance, not the freshly translated one, so handlers get the object
            // they already know.
            RaiseClosedByProtection(existing, executionEvent.Order);
        }

        private void RaiseClosedByProtection(IPosition position, ProtoOrder order)
        {
            // Only a filled StopLossTakeProfit order whose execution price is set counts. The
            // ShouldSerialize methods report whether the optional proto field was set.
            if (order == null || order.OrderType != ProtoOrderType.StopLossTakeProfit ||
                order.OrderStatus != ProtoOrderStatus.Filled || !order.ShouldSerializeExecutionPrice())
            {
                return;
            }

            var price = new Quote(position.Symbol.DigitsInfo, order.ExecutionPrice.ToDecimalFromServerQuote());
            // A set stop price marks the fill as the stop-loss leg; without one, it is taken as
            // the take-profit leg.
            if (order.ShouldSerializeStopPrice())
            {
                PositionClosedByStopLoss?.Invoke(position, price);
            }
            else
            {
                PositionClosedByTakeProfit?.Invoke(position, price);
            }
        }

        public void Dispose()
        {
            // Cancelling first signals the pending translations through their shared token before
            // the callbacks are removed.
            _cancellationToken.Cancel();
            _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnExecutionEvent);
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
        }
    }
}
