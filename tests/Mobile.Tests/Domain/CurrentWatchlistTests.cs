using Core.Tools.Threading;
using Mobile.Domain.Application.Events;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Persistence;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Watchlist;
using Mobile.Tests.Apps;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class CurrentWatchlistTests
    {
        [Fact]
        public void The_saved_watchlist_stays_current_while_the_cloud_lists_are_not_in()
        {
            // After a restart popular markets are ready before the hub has sent the user's lists.
            var memento = new LastSelectedWatchlistMemento { SelectedWatchlistKey = "majors-key", SelectedWatchlistName = "Majors12" };
            var popular = Fake.Of<IPopularMarketsWatchlistRepository>(("IsReady", true), ("WatchlistModel",
                Fake.Of<IWatchlistModel>(("Key", "PopularMarkets"), ("Name", "Popular Markets"), ("SymbolsChangedEvent", new Event<ISymbolsChangedEventListener>(ThreadKind.NotImportant)))));
            var cloud = Fake.Of<ICloudWatchlistRepository>(("IsReady", false),
                ("Watchlists", new RepositoryItemsCollection<IDynamicWatchlistModel>(ThreadKind.NotImportant)));

            var current = new CurrentWatchlistRepository(popular, cloud, memento,
                new CachedWatchlistModel(new WatchlistSymbolsRootMemento(), memento), Fake.Of<IPersistenceService>());

            Assert.Equal(("majors-key", "Majors12"), (memento.SelectedWatchlistKey, current.Current.Name));
            Assert.False(current.IsReady);
        }
    }
}
