/*
 * Reference-counts depth-quote subscriptions per symbol id, so the server gets one subscribe
 * request per symbol however many callers share it. Subscribe raises the count and returns a
 * Subscription handle whose Unsubscribe lowers it. The count dictionary is also the lock shared by
 * Subscribe, Unsubscribe and the readiness handler. Requests are sent only while ready; while not
 * ready the counts still change, and they are replayed as one batch request when readiness
 * returns.
 */
using System.Collections.Generic;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth
{
    /// <summary>
    /// Subscribes to a symbol's depth quotes on its first subscription and unsubscribes on its last; ready with
    /// the server connection, and subscribes again to every symbol in use when the connection comes back.
    /// </summary>
    public class MarketDepthSubscriptionManager : ReadyStatusWrapper, IMarketDepthSubscriptionManager
    {
        private readonly IServerCommunicator _serverCommunicator;
        /// <summary>
        /// Maps a symbol id to its number of live handles. An id is present only while its count is
        /// at least 1.
        /// </summary>
        private readonly Dictionary<long, int> _subscriptionCounts = new Dictionary<long, int>();

        public MarketDepthSubscriptionManager(IServerCommunicator serverCommunicator) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            IsReadyChanged += OnIsReadyChanged;
        }

        public ISubscription Subscribe(long symbolId)
        {
            lock (_subscriptionCounts)
            {
                // A missing id leaves count at 0, so only the first subscriber (0 to 1) sends the
                // request. For example, a second call finds 1, stores 2 and sends nothing.
                _subscriptionCounts.TryGetValue(symbolId, out var count);
                _subscriptionCounts[symbolId] = count + 1;
                if (count == 0 && IsReady)
                {
                    _serverCommunicator.SendRequestWithoutSubscription(new ProtoSubscribeDepthQuotesReq { SymbolId = { symbolId } });
                }
            }

            return new Subscription(this, symbolId);
        }

        private void Unsubscribe(long symbolId)
        {
            lock (_subscriptionCounts)
            {
                // An id with no entry, because it was already fully released, is ignored, so an
                // extra release can never drive a count negative.
                if (!_subscriptionCounts.TryGetValue(symbolId, out var count))
                    return;
                if (count > 1)
                {
                    _subscriptionCounts[symbolId] = count - 1;
                    return;
                }

                // When the last handle goes, the entry is removed so that a later Subscribe sends
                // a fresh request. While not ready, no unsubscribe request is sent.
                _subscriptionCounts.Remove(symbolId);
                if (IsReady)
                {
                    _serverCommunicator.SendRequestWithoutSubscription(new ProtoUnsubscribeDepthQuotesReq { SymbolId = { symbolId } });
                }
            }
        }

        private void OnIsReadyChanged()
        {
            lock (_subscriptionCounts)
            {
                // Becoming not ready sends nothing and keeps the counts, so the ids still held are
                // the ones the next ready change subscribes to again.
                if (IsReady && _subscriptionCounts.Count > 0)
                {
                    var request = new ProtoSubscribeDepthQuotesReq();
                    request.SymbolId.AddRange(_subscriptionCounts.Keys);
                    _serverCommunicator.SendRequestWithoutSubscription(request);
                }
            }
        }

        private sealed class Subscription : ISubscription
        {
            private MarketDepthSubscriptionManager _manager;
            private readonly long _symbolId;

            public Subscription(MarketDepthSubscriptionManager manager, long symbolId)
            {
                _manager = manager;
                _symbolId = symbolId;
            }

            /// <summary>
            /// Clearing the manager after the first call turns later calls on the same handle into
            /// no-ops, so each handle lowers the count at most once.
            /// </summary>
            public void Unsubscribe()
            {
                _manager?.Unsubscribe(_symbolId);
                _manager = null;
            }
        }
    }
}
