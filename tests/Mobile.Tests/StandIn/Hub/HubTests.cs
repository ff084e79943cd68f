using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.AgreementConfirmation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Connection;
using Mobile.Domain.EconomicCalendar.Repositories;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Server;
using Xunit;

namespace Mobile.Tests.StandIn.Hub
{
	/// <summary>
	/// The hub's jobs through the app's own repositories and services (as the start joins them) against the stand-in
	/// server started in this process: cloud watchlists, price alerts, the licence agreement and a symbol's news. The
	/// app is started once, so the jobs share one user, signed up (with the demo account the app trades with) by the
	/// first test that runs.
	/// </summary>
	[Collection("Root resolver")]
	public class HubTests : HubTestsBase, IClassFixture<StandInAppFixture>
	{
		public HubTests(StandInAppFixture stand) : base(stand)
		{
		}

		[Fact]
		public void AWatchlistIsCreatedGetsTwoSymbolsLosesOneAndIsKeptByTheHub()
		{
			var watchlists = Get<ICloudWatchlistRepository>();
			var manager = Get<IWatchlistManagerService>();
			var email = Session();
			var brokerName = User(email).Accounts.Single().BrokerName;
			var created = _stand.OnMainThread(() => AsTask(manager.CreateWatchlist("Majors", brokerName, new string[0])));
			Assert.True(created.Succeed);
			var key = created.Value.Key;
			Main(() => manager.AddSymbolToWatchlist(Watchlist(watchlists, key), "EURUSD"));
			Wait(() => Symbols(watchlists, key).SequenceEqual(new[] { "EURUSD" }));
			Main(() => manager.AddSymbolToWatchlist(Watchlist(watchlists, key), "GBPUSD"));
			Wait(() => Symbols(watchlists, key).SequenceEqual(new[] { "EURUSD", "GBPUSD" }));
			Main(() => manager.RemoveSymbolFromWatchlist(Watchlist(watchlists, key), "EURUSD"));
			Wait(() => Symbols(watchlists, key).SequenceEqual(new[] { "GBPUSD" }));

			// The hub keeps it: a restarted server reads it from its data, and the app's cloud service finds it again.
			var saved = new ServerState(_stand.Server.State.DataFolder, StandInServerFixture.Address).FindUser(email).Hub.Cloud.Single(item => item.Key == key);
			Assert.Equal(4, saved.Version);
			var cloud = Get<ICloudWatchlistService>();
			var found = _stand.OnMainThread(() => AsTask(cloud.GetAllWatchLists(brokerName)));
			Assert.True(found.Succeed);
			var list = Assert.Single(found.Result, item => item.Key == key);
			Assert.Equal("Majors", list.Name);
			Assert.Equal(new[] { "GBPUSD" }, list.Symbols.Select(item => item.SymbolName));
		}

		[Fact]
		public void APriceAlertIsCreatedEditedAndFiresWhenTheQuoteCrossesItAndAnotherIsDeleted()
		{
			var service = Get<IPriceAlertService>();
			var alerts = Get<ICIdPriceAlertsRepository>();
			var email = Session();
			var market = _stand.Server.State.Get<Market>();
			var eurUsd = MarketData.Symbols.Single(symbol => symbol.Name == "EURUSD");
			var bid = market.GetQuote(eurUsd.Id).Bid / 100000m;
			IPriceAlert fired = null;
			Main(() => alerts.PriceAlertTriggered += alert => fired = alert);

			var id = _stand.OnMainThread(() => service.AddPriceAlertAsync("EURUSD", QuoteType.Bid, ConditionType.GreaterOrEqual, bid * 2,
				"far above", true, PublicCancellationToken.None)).Value;
			var other = _stand.OnMainThread(() => service.AddPriceAlertAsync("EURUSD", QuoteType.Bid, ConditionType.LessOrEqual, bid / 2,
				"far below", true, PublicCancellationToken.None)).Value;
			Wait(() => Main(() => alerts.Notifications.Count(alert => alert.Id == id || alert.Id == other)) == 2);

			// Prices travel with five decimals.
			var target = Math.Round(bid * 1.5m, 5);
			var edited = _stand.OnMainThread(() => service.UpdatePriceAlertAsync(Alert(alerts, id), target, ConditionType.GreaterOrEqual,
				PublicCancellationToken.None));
			Assert.True(edited);
			Wait(() => Main(() => Alert(alerts, id)?.Price) == target);
			_stand.OnMainThread(async () =>
			{
				await service.RemovePriceAlertAsync(Alert(alerts, other), PublicCancellationToken.None);
				return true;
			});
			Wait(() => Main(() => Alert(alerts, other)) == null);
			Assert.DoesNotContain(User(email).Hub.PriceAlerts, alert => alert.Id == other);
			Assert.Null(fired);

			var above = (long)(bid * 1.6m * 100000);
			market.SetQuote(eurUsd.Id, above, above + 10);

			Wait(() => fired);
			Assert.Equal(id, fired.Id);
			Assert.Equal(target, fired.Price);
			Wait(() => Main(() => Alert(alerts, id)) == null);
			Assert.Empty(User(email).Hub.PriceAlerts);
		}

		[Fact]
		public void TheLicenceIsDueForANewUserAndNotAfterConfirming()
		{
			var agreements = Get<IAgreementConfirmationRepository>();
			var email = Session();
			Wait(() => Main(() => agreements.IsReady && agreements.GetAgreementsForConfirmation().Contains(AgreementType.Eula)));

			_stand.OnMainThread(async () =>
			{
				await agreements.ConfirmAgreementAsync(AgreementType.Eula, PublicCancellationToken.None);
				return true;
			});
			Assert.Contains(ProtoCIDAgreementType.Term, User(email).ConfirmedAgreements);

			Assert.DoesNotContain(AgreementType.Eula, Main(() => agreements.GetAgreementsForConfirmation().ToArray()));
			// The hub lists nothing more to confirm, as the next session asks it.
			var communicator = Get<ICIdCommunicator>();
			var next = _stand.OnMainThread(() => communicator.SendRequestAsTask<ProtoCIDAgreementConfirmationListRes>(
				new ProtoCIDAgreementConfirmationListReq(), CancellationToken.None));
			Assert.True(next.Succeed);
			Assert.Empty(next.Response.AgreementType);
		}

		[Fact]
		public void TheNewsOfASymbolListAndOneOpensWithItsDescription()
		{
			var calendar = Get<IEconomicCalendarRepository>();
			Session();
			Wait(() => Main(() => calendar.IsReady));

			var list = _stand.OnMainThread(() => calendar.GetAsync("EUR", "USD", DateTimeFilter.ThisWeek, false, PublicCancellationToken.None));

			Assert.True(list.Succeed);
			Assert.NotEmpty(list.Events);
			Assert.All(list.Events, item => Assert.Contains(item.Currency, new[] { "EUR", "USD" }));
			Assert.Equal(list.Events.OrderBy(item => item.UtcDateTime), list.Events);
			var chosen = list.Events.First();
			var opened = _stand.OnMainThread(() => calendar.GetByIdAsync(chosen.Currency, chosen.Id, chosen.UtcDateTime, false, PublicCancellationToken.None));
			Assert.True(opened.Succeed);
			Assert.Equal(chosen.Name, opened.EventInfo.Name);
			Assert.False(string.IsNullOrEmpty(opened.EventInfo.Description));
		}
	}

	public abstract class HubTestsBase
	{
		private const string Password = "Passw0rd!";
		protected readonly StandInAppFixture _stand;

		protected HubTestsBase(StandInAppFixture stand)
		{
			_stand = stand;
			Assert.True(_stand.App.MainContainerBuilt, "the main container was not built within a minute");
		}

		protected T Get<T>() => Main(() => Resolver.Instance.Resolve<T>());

		protected string SignUp()
		{
			var email = "hub-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
			var connections = Get<IConnectionManager>();
			var result = _stand.OnMainThread(() => connections.SignUpToCId(email, Password, false));
			Assert.True(result.Succeed, result.Error?.Description);
			return email;
		}

		private static string _sessionEmail;

		/// <summary>
		/// The user the tests share: signed up by the first test, which waits until the app trades with the demo account
		/// it creates and has read the user's cloud watchlists (it then keeps their order in the cloud too).
		/// </summary>
		protected string Session()
		{
			if (_sessionEmail == null)
			{
				// The watchlist tab holds the cloud watchlists from the start.
				Get<ICloudWatchlistRepository>();
				var email = SignUp();
				var user = User(email);
				Wait(() => _stand.Server.State.Connections.Any(c => c.Kind == ConnectionKind.Trading && c.User == user && c.Account != null));
				Wait(() => user.Hub.Cloud.Any(item => item.Type == (int)ProtoHubCloudObjectType.WatchlistOrder));
				_sessionEmail = email;
			}
			return _sessionEmail;
		}

		protected User User(string email) => _stand.Server.State.FindUser(email);

		protected static IDynamicWatchlistModel Watchlist(ICloudWatchlistRepository watchlists, string key) =>
			watchlists.Watchlists.FirstOrDefault(list => list.Key == key);

		protected string[] Symbols(ICloudWatchlistRepository watchlists, string key) => Main(() => Watchlist(watchlists, key)?.Symbols);

		protected static IPriceAlert Alert(ICIdPriceAlertsRepository alerts, long id) => alerts.Notifications.FirstOrDefault(alert => alert.Id == id);

		protected T Main<T>(Func<T> read) => _stand.OnMainThread(() => Task.FromResult(read()));

		protected void Main(Action action) => Main(() =>
		{
			action();
			return true;
		});

		protected static Task<T> AsTask<T>(IPromise<T> promise) where T : IPromiseResult
		{
			var done = new TaskCompletionSource<T>();
			promise.OnCompleted(result => done.TrySetResult(result));
			return done.Task;
		}

		protected static void Wait(Func<bool> condition, int seconds = 60) => Assert.True(Wait(() => condition() ? "" : null, seconds) != null, "timed out");

		protected static T Wait<T>(Func<T> find, int seconds = 60) where T : class
		{
			for (var waited = 0; waited < seconds * 1000; waited += 200)
			{
				var found = find();
				if (found != null)
				{
					return found;
				}

				Thread.Sleep(200);
			}

			return null;
		}
	}
}
