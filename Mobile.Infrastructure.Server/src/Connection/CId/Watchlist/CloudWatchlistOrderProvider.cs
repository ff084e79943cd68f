/*
 * Setup must run first. It stores the broker name used to filter events and sets WatchlistOrder,
 * either from the stored orders or, once the cloud create succeeds, from a newly built order. Hub
 * create and update callbacks registered in the constructor keep WatchlistOrder current until
 * Dispose unregisters them. FillWatchListsSortOrder turns the order's key list into sort positions
 * on the watchlist models. AreEqualTo tells callers whether a fetched order matches the one held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    /// <summary>
    /// Holds the cloud order of a broker's watchlists (watchlist keys in display order). Setup
    /// takes the first stored order, has the cleaner remove any other, and creates one from the
    /// watchlists when none is stored. Cloud create/update events of an order replace it and
    /// raise Updated.
    /// </summary>
    public sealed class CloudWatchlistOrderProvider : ICloudWatchlistOrderProvider, IDisposable
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICloudWatchlistService _cloudWatchlistService;
        private readonly ICloudWatchlistOrderCleaner _cloudWatchlistOrderCleaner;
        private readonly IWatchlistOrderBinaryToDomainTranslator _orderTranslator;
        /// <summary>
        /// Set by Setup; while it is null, Replace accepts orders of any broker.
        /// </summary>
        private string _brokerName;

        public CloudWatchlistOrderProvider(ICIdCommunicator cIdCommunicator, ICloudWatchlistService cloudWatchlistService,
            ICloudWatchlistOrderCleaner cloudWatchlistOrderCleaner, IWatchlistOrderBinaryToDomainTranslator orderTranslator)
        {
            _cIdCommunicator = cIdCommunicator;
            _cloudWatchlistService = cloudWatchlistService;
            _cloudWatchlistOrderCleaner = cloudWatchlistOrderCleaner;
            _orderTranslator = orderTranslator;
            _cIdCommunicator.RegisterCallback<ProtoHubCloudCreateEvent>(OnCreateEvent);
            _cIdCommunicator.RegisterCallback<ProtoHubCloudUpdateEvent>(OnUpdateEvent);
        }

        public CIdCloudWatchlistOrder WatchlistOrder { get; private set; }

        public event Action Updated;

        public IPromise<PromiseResult> Setup(IList<CIdCloudWatchlistOrder> watchlistOrderList, IList<CIdCloudWatchlist> watchlists,
            string immutableSimplifiedBrokerName)
        {
            _brokerName = immutableSimplifiedBrokerName;
            var orders = watchlistOrderList ?? new List<CIdCloudWatchlistOrder>();
            // The first order in list order wins; the list is not sorted by version or key.
            var order = orders.FirstOrDefault();
            if (order != null)
            {
                WatchlistOrder = order;
                // The promise succeeds at once and does not wait for the removals.
                if (orders.Count > 1)
                {
                    _cloudWatchlistOrderCleaner.Clean(orders, order.Key);
                }

                return Promise.WithResult(PromiseResult.Success);
            }

            var keys = (watchlists ?? new List<CIdCloudWatchlist>()).Select(w => w.Key).ToList();
            // The new order gets a random key and version 0, and lists the watchlists' keys in
            // their given order; for example, watchlists A and B give keys [A, B].
            var newOrder = new CIdCloudWatchlistOrder(Guid.NewGuid().ToString(), 0, immutableSimplifiedBrokerName, keys);
            return _cloudWatchlistService.CreateWatchListOrder(newOrder).ConvertResult(result =>
            {
                if (result.Succeed)
                {
                    // Rebuilt with the version the server returned, so later update events compare
                    // against it; on failure WatchlistOrder stays as it was.
                    WatchlistOrder = new CIdCloudWatchlistOrder(newOrder.Key, result.Result.Version, newOrder.BrokerName, newOrder.ItemKeys);
                }

                return new PromiseResult(result.Succeed);
            });
        }

        public void FillWatchListsSortOrder(IDictionary<string, DynamicWatchlistModel> watchlistModels)
        {
            var keys = WatchlistOrder?.ItemKeys ?? new List<string>();
            // Models whose key is not in the order get positions after it, in ascending Id order.
            // Example: keys [x, y] and models z (Id 1), y (Id 2) and w (Id 3) give y 1, z 2 and w
            // 3.
            var next = keys.Count;
            foreach (var pair in watchlistModels.OrderBy(p => p.Value.Id))
            {
                var index = keys.IndexOf(pair.Key);
                pair.Value.SortOrder = index >= 0 ? index : next++;
            }
        }

        public bool AreEqualTo(CIdCloudWatchlistOrder cIdCloudWatchlistOrder)
        {
            // Two nulls count as equal; a null and an order do not.
            if (WatchlistOrder == null || cIdCloudWatchlistOrder == null)
                return WatchlistOrder == cIdCloudWatchlistOrder;

            // Broker name is not compared, and item keys must match in the same order.
            return WatchlistOrder.Key == cIdCloudWatchlistOrder.Key && WatchlistOrder.Version == cIdCloudWatchlistOrder.Version &&
                   WatchlistOrder.ItemKeys.SequenceEqual(cIdCloudWatchlistOrder.ItemKeys);
        }

        private void OnCreateEvent(ProtoHubCloudCreateEvent createEvent, string cmdId)
        {
            // Taken only while no order is held; once one is set, create events are ignored.
            if (createEvent.Type == ProtoHubCloudObjectType.WatchlistOrder && WatchlistOrder == null)
            {
                Replace(_orderTranslator.ToDomain(createEvent.Key, createEvent.Version, createEvent.Data, _brokerName));
            }
        }

        private void OnUpdateEvent(ProtoHubCloudUpdateEvent updateEvent, string cmdId)
        {
            // Only a strictly newer version of the held order's key is applied; an event with an
            // equal or older version changes nothing.
            if (updateEvent.Type == ProtoHubCloudObjectType.WatchlistOrder && WatchlistOrder != null &&
                updateEvent.Key == WatchlistOrder.Key && updateEvent.Version > WatchlistOrder.Version)
            {
                Replace(_orderTranslator.ToDomain(updateEvent.Key, updateEvent.Version, updateEvent.Data, _brokerName));
            }
        }

        private void Replace(CIdCloudWatchlistOrder order)
        {
            // Once Setup has set the name, orders for another broker are ignored and Updated is
            // not raised.
            if (_brokerName != null && order.BrokerName != _brokerName)
                return;

            WatchlistOrder = order;
            Updated?.Invoke();
        }

        public void Dispose()
        {
            // Unregisters the two handlers the constructor added; subscribers to Updated are left
            // as they are.
            _cIdCommunicator.UnregisterCallback<ProtoHubCloudCreateEvent>(OnCreateEvent);
            _cIdCommunicator.UnregisterCallback<ProtoHubCloudUpdateEvent>(OnUpdateEvent);
        }
    }
}
