using Core.Protobuf.CId.Messages;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Collections;
using System;

namespace Mobile.Domain.CId.Watchlist
{
    public interface ICloudWatchlistRepository : IDisposable
    {
        IRepositoryItems<IDynamicWatchlistModel> Watchlists { get; }

        event Action OrderChanged;

        /// <summary>
        /// OrderChanged covers the list order; Updated names the single changed watchlist.
        /// </summary>
        event Action<IDynamicWatchlistModel> Updated;
    }
}
