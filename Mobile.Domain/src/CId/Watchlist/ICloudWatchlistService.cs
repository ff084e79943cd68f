/*
 * Async client for watchlists and their ordering records stored on the server. Fetches are keyed
 * by broker name, and each call returns a promise of a server result.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Promises;
using System.Collections.Generic;

namespace Mobile.Domain.CId.Watchlist
{
    public interface ICloudWatchlistService : IReadyStatusProvider
    {
        IPromise<ServerResult<IList<CIdCloudWatchlistOrder>>> GetAllWatchListsOrder(string immutableSimplifiedBrokerName);

        IPromise<ServerResult<IList<CIdCloudWatchlist>>> GetAllWatchLists(string immutableSimplifiedBrokerName);

        /// <summary>
        /// Create and update answer with a CIdCloudObjectVersion for the stored object.
        /// </summary>
        IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchList(CIdCloudWatchlist watchlist);

        IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder);

        IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchList(CIdCloudWatchlist watchlist);

        IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder);

        /// <summary>
        /// Removals take the base CIdCloudObject and answer with a bare ServerResult.
        /// </summary>
        IPromise<ServerResult> RemoveWatchListOrder(CIdCloudObject watchlistOrder);

        IPromise<ServerResult> RemoveWatchList(CIdCloudObject watchlist);
    }
}
