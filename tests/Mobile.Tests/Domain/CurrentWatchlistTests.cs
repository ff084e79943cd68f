/*
 * Covers two watchlist repositories wired with fakes from Fake.Of and in-memory collections. The
 * first test builds the current-watchlist repository while popular markets are ready and the cloud
 * lists are not. It checks that the remembered selection is kept and shown by name. The second
 * test captures the callbacks the cloud repository registers on the communicator, replays the same
 * create event twice, and checks that only one watchlist results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Events;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Persistence;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Watchlist;
using Mobile.Infrastructure.Server.Connection.CId.Translators;
using Mobile.Infrastructure.Server.Connection.CId.Watchlist;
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
            // Popular markets are ready and have a model of their own, so the assertion can tell
            // the remembered list apart from it.
            var popular = Fake.Of<IPopularMarketsWatchlistRepository>(("IsReady", true), ("WatchlistModel",
                Fake.Of<IWatchlistModel>(("Key", "PopularMarkets"), ("Name", "Popular Markets"), ("SymbolsChangedEvent", new Event<ISymbolsChangedEventListener>(ThreadKind.NotImportant)))));
            // The cloud repository is not ready and holds no lists, so the remembered key is not
            // among them.
            var cloud = Fake.Of<ICloudWatchlistRepository>(("IsReady", false),
                ("Watchlists", new RepositoryItemsCollection<IDynamicWatchlistModel>(ThreadKind.NotImportant)));

            // The same memento goes both to the repository and to the cached model, so both see
            // the remembered key and name.
            var current = new CurrentWatchlistRepository(popular, cloud, memento,
                new CachedWatchlistModel(new WatchlistSymbolsRootMemento(), memento), Fake.Of<IPersistenceService>());

            // The key in the memento stays unchanged and Current shows the saved name, while
            // IsReady stays false.
            Assert.Equal(("majors-key", "Majors12"), (memento.SelectedWatchlistKey, current.Current.Name));
            Assert.False(current.IsReady);
        }
        [Fact]
        public void A_cloud_list_created_again_under_a_key_already_held_is_kept_once()
        {
            // The hub sends the create event of a list again, e.g. redelivered after a reconnect.
            var callbacks = new List<Delegate>();
            // RegisterCallback is answered by recording the delegate passed as its first argument.
            // The test later picks the create handler out by its delegate type.
            var communicator = Fake.Of<ICIdCommunicator>(("RegisterCallback", (Func<object[], object>)(args => { callbacks.Add((Delegate)args[0]); return null; })));
            // The translator builds a watchlist from the key and version it is passed, so the
            // empty Data bytes are never parsed here.
            var translator = Fake.Of<IWatchlistBinaryToDomainTranslator>(("ToDomain", (Func<object[], object>)(args =>
                new CIdCloudWatchlist((string)args[0], (long)args[1], 1, "Majors", "broker", Array.Empty<CIdCloudWatchlistItem>()))));
            var accountInfo = Fake.Of<ITradingAccountInfoRepository>(("TradingAccountInfo", Fake.Of<ITradingAccountInfo>(("BrokerName", "broker"))));
            var repository = new CloudWatchlistRepository(communicator, Fake.Of<ICloudWatchlistService>(), translator, Fake.Of<ICloudWatchlistOrderProvider>(),
                Fake.Of<ICloudWatchlistsEqualer>(), Fake.Of<IRepositoryItemsCollectionFactory>(("Create", new RepositoryItemsCollection<IDynamicWatchlistModel>(ThreadKind.NotImportant))), accountInfo);
            // Single fails the test unless exactly one handler of this delegate type was
            // registered.
            var created = callbacks.OfType<Action<ProtoHubCloudCreateEvent, string>>().Single();

            // Both events carry the same key and version and differ only in their second argument.
            created(new ProtoHubCloudCreateEvent { Key = "majors-key", Version = 1, Data = new byte[0] }, "1");
            created(new ProtoHubCloudCreateEvent { Key = "majors-key", Version = 1, Data = new byte[0] }, "2");

            // Only one watchlist with this key remains after both events.
            Assert.Equal(new[] { "majors-key" }, repository.Watchlists.Select(watchlist => watchlist.Key));
        }
    }
}
