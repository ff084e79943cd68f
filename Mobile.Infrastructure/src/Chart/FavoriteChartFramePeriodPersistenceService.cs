/*
 * Keeps the favorite chart frame periods of the current user, held in a per-Pellaro memento. The
 * memento's entries are turned into a repository collection bound to the main thread. AddFavorite
 * and RemoveFavorite change that collection and then write the whole list back to the memento as a
 * new array. When the current user's memento changes, the collection is rebuilt from it.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Chart;
using Mobile.Domain.Connection;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Initialization;
using Mobile.Domain.Repositories.Collections;
using System.Linq;

namespace Mobile.Infrastructure.Chart
{
    [Export(typeof(IFavoriteChartFramePeriodPersistenceService))]
    public sealed class FavoriteChartFramePeriodPersistenceService : PerPellaroPersistenceServiceBase<FavoriteChartFramePeriodsMemento>,
        IFavoriteChartFramePeriodPersistenceService
    {
        /// <summary>
        /// Replaced as a whole when the user changes, so a reference to Items taken earlier keeps
        /// pointing at the old collection.
        /// </summary>
        private RepositoryItemsCollection<Domain.ChartFrames.ChartFramePeriod> _items;

        public FavoriteChartFramePeriodPersistenceService(FavoriteChartFramePeriodsPerPellaroMemento favoriteChartFramePeriodsMemento,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IMementoFactory mementoFactory)
            : base(favoriteChartFramePeriodsMemento, cIdMainConnectionStatusProvider, mementoFactory)
        {
            _items = GetItemsFromMemento();
        }

        public IRepositoryItems<Domain.ChartFrames.ChartFramePeriod> Items => _items;

        public void AddFavorite(Domain.ChartFrames.ChartFramePeriod chartFramePeriod)
        {
            // Duplicates are ignored and the memento is not rewritten.
            if (Items.Contains(chartFramePeriod))
                return;

            _items.Add(chartFramePeriod);

            UpdateMementoFromItems();
        }

        public void RemoveFavorite(Domain.ChartFrames.ChartFramePeriod chartFramePeriod)
        {
            // The memento is rewritten even when the period was not in the list.
            _items.Remove(chartFramePeriod);

            UpdateMementoFromItems();
        }

        protected override void OnMementoForCurrentUserChanged()
        {
            _items = GetItemsFromMemento();
        }

        private RepositoryItemsCollection<Domain.ChartFrames.ChartFramePeriod> GetItemsFromMemento()
        {
            // Items are read and changed by the chart's view models, on the main thread.
            return new RepositoryItemsCollection<Mobile.Domain.ChartFrames.ChartFramePeriod>(
                MementoForCurrentUser.FavoritePeriods.Select(memento => memento.ToChartFramePeriod()),
                ThreadKind.Main);
        }

        private void UpdateMementoFromItems()
        {
            // The array keeps the collection's order.
            MementoForCurrentUser.FavoritePeriods = _items.Select(p => p.ToMemento()).ToArray();
        }
    }
}
