using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Positions
{
    /// <summary>
    /// Pages open copy positions in from the server; IsReady once a page arrived.
    /// </summary>
    public interface ICopyPositionLoader : IReadyStatusProviderBase, IDisposable
    {
        IRepositoryItems<ICIdPosition> Items { get; }

        bool CanLoadMore { get; }

        /// <summary>Raised on every change of CanLoadMore.</summary>
        event Action ReadyToLoadMore;

        void LoadMore();
    }
}
