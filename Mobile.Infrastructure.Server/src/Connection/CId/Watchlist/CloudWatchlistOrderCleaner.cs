/*
 * Readiness is taken from the cloud watchlist service through the base wrapper. Clean issues one
 * remove call per unwanted order and ignores what those calls return.
 */
using System.Collections.Generic;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    /// <summary>Removes from the cloud every watchlist order but the valid one.</summary>
    public sealed class CloudWatchlistOrderCleaner : ReadyStatusWrapper, ICloudWatchlistOrderCleaner
    {
        private readonly ICloudWatchlistService _cloudWatchlistService;

        public CloudWatchlistOrderCleaner(ICloudWatchlistService cloudWatchlistService) : base(cloudWatchlistService)
        {
            _cloudWatchlistService = cloudWatchlistService;
        }

        public void Clean(IList<CIdCloudWatchlistOrder> watchlistOrderList, string validOrderKey)
        {
            foreach (var order in watchlistOrderList)
            {
                // Keys are compared exactly. If no order has the valid key, every order in the
                // list is removed; orders that share the valid key are all kept.
                if (order.Key != validOrderKey)
                {
                    _cloudWatchlistService.RemoveWatchListOrder(order);
                }
            }
        }
    }
}
