using Core.Protobuf.CId.Messages;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Collections;
using System;

namespace Mobile.Domain.CId.Watchlist
{
    /// <summary>Ready once the lists of the current broker have been received (until a new load starts).</summary>
    public interface ICloudWatchlistRepository : IReadyStatusProviderExtended, IDisposable
    {
        IRepositoryItems<IDynamicWatchlistModel> Watchlists { get; }

        event Action OrderChanged;

        /// <summary>
        /// OrderChanged covers the list order; Updated names the single changed watchlist.
        /// </summary>
        event Action<IDynamicWatchlistModel> Updated;
    }
}
