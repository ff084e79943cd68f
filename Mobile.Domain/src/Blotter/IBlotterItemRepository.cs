/*
 * Declares the blotter item store. It has its items and value sources saying whether newer updates
 * or older history can be fetched. It also has calls to fetch either or to refresh, plus ready and
 * loading status.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Blotter
{
    public interface IBlotterItemRepository : IReadyStatusProvider, ILoadingStatusProvider
    {
        IRepositoryItems<IBlotterItem> Items { get; }

        IValueSource<bool> HasUpdates { get; }

        IValueSource<bool> HasMoreHistory { get; }

        void RequestUpdates();

        void RequestMoreHistory();

        void Refresh();
    }
}
