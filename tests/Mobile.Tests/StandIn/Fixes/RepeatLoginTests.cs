/*
 * Integration tests drive the running app's connection manager against a server whose in-memory
 * state they seed with fresh users, running every app call on the main thread. Each test logs out,
 * logs in with a new user's credentials, then polls until the resolved service reports ready. Each
 * test also logs out at its end. The collection attribute shares the app and server fixtures
 * between these tests.
 */
using System;
using System.Threading;
using Core.Tools.Application;
using Mobile.Domain.Connection;
using Mobile.Domain.Account;
using Mobile.Tests.Droid;
using Server;
using Xunit;

namespace Mobile.Tests.StandIn.Fixes
{
	/// <summary>A second trading login in the one app process (log out, then log in as another user) gets its account ready.</summary>
	[Collection(SignInCollection.Name)]
	public class RepeatLoginTests
	{
		/// <summary>
		/// Every user made by AddUser gets this password, so the login calls can pass the same
		/// constant.
		/// </summary>
		private const string Password = "Passw0rd!";
		private readonly StandInServerFixture _stand;

		public RepeatLoginTests(DroidStartFixture app)
		{
			// Every Resolver.Instance call below needs the main container, so this fails early
			// with a clear message instead.
			Assert.True(app.MainContainerBuilt, "the main container was not built within a minute");
			_stand = app.Server;
		}

		private static IConnectionManager Connections => Resolver.Instance.Resolve<IConnectionManager>();

		[Fact]
		public void LogOutThenLogInAsAnotherUserGetsTheTradingAccountReady()
		{
			// The repository is resolved once, before the loop, so the second pass checks that the
			// same instance becomes ready again for the new user.
			var info = StandInServerFixture.OnMainThread(() => System.Threading.Tasks.Task.FromResult(Resolver.Instance.Resolve<ITradingAccountInfoRepository>()));
			// Two users make the second pass the repeated login. The logout first puts the app in
			// a known state whatever an earlier test left behind.
			foreach (var user in new[] { AddUser(), AddUser() })
			{
				StandInServerFixture.OnMainThread(async () => { await Connections.LogOutFromCId(DisconnectReason.ByUserLogout); return true; });
				var result = StandInServerFixture.OnMainThread(() => Connections.LoginToCIdWithCredentials(user.Email, Password, false));
				Assert.True(result.Succeed, result.Error?.Description);

				// Matching the login keeps readiness left from the first user from passing the
				// check for the second.
				var login = user.Accounts[0].Login;
				Assert.True(WaitFor(() => StandInServerFixture.OnMainThread(() => System.Threading.Tasks.Task.FromResult(
					info.IsReady && info.TradingAccountInfo.Login == login))),
					"the trading account of " + user.Email + " did not get ready");
			}
			StandInServerFixture.OnMainThread(async () => { await Connections.LogOutFromCId(DisconnectReason.ByUserLogout); return true; });
		}

		/// <summary>Right after a log-in, EURUSD is translated with its asset class, whose settings the create-order forms read.</summary>
		[Fact]
		public void ASymbolAskedForRightAfterLogInHasItsAssetClass()
		{
			var user = AddUser();
			StandInServerFixture.OnMainThread(async () => { await Connections.LogOutFromCId(DisconnectReason.ByUserLogout); return true; });
			Assert.True(StandInServerFixture.OnMainThread(() => Connections.LoginToCIdWithCredentials(user.Email, Password, false)).Succeed);
			Assert.True(WaitFor(() => StandInServerFixture.OnMainThread(() => System.Threading.Tasks.Task.FromResult(Resolver.Instance.Resolve<IServerCommunicator>().IsReady))));

			// The symbol comes back through a Completed event, not a task, so this source carries
			// it off the main thread. TrySetResult ignores any later raise.
			var found = new System.Threading.Tasks.TaskCompletionSource<Mobile.Domain.Symbols.ISymbol>();
			StandInServerFixture.OnMainThread(() =>
			{
				Resolver.Instance.Resolve<Mobile.Domain.Symbols.ISymbolRepository>().GetSymbolModelById(MarketData.EurUsd, Core.Tools.Cancellation.PublicCancellationToken.None)
					.Completed += r => found.TrySetResult(r.SymbolModel);
				return System.Threading.Tasks.Task.FromResult(true);
			});
			Assert.True(found.Task.Wait(TimeSpan.FromSeconds(30)), "EURUSD did not come");
			var symbol = found.Task.Result;

			Assert.NotNull(symbol.AssetClass);
			Assert.NotNull(StandInServerFixture.OnMainThread(() => System.Threading.Tasks.Task.FromResult(
				Resolver.Instance.Resolve<Mobile.ViewModels.Services.AssetClass.IAssetClassSettingsService>().GetSettings(symbol.AssetClass))));
			StandInServerFixture.OnMainThread(async () => { await Connections.LogOutFromCId(DisconnectReason.ByUserLogout); return true; });
		}

		private User AddUser()
		{
			var state = _stand.State;
			// The random 8-character suffix keeps emails unique among users added to the shared
			// server state.
			var user = new User { Id = state.NextId(), Email = "again-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com", Password = Password, Nickname = "trader", AuthToken = Guid.NewGuid().ToString("N") };
			state.Users.Add(user);
			var id = state.NextId();
			// Id and Login come from the same NextId value, so the account's login equals its id.
			user.Accounts.Add(new TraderAccount { Id = id, Login = id, Token = Guid.NewGuid().ToString("N"), Balance = 1_000_000 });
			return user;
		}

		/// <summary>
		/// Polls every 250 ms, checking before each sleep, so a condition already true returns at
		/// once. With 60 seconds that is up to 240 checks, and only the sleeps are counted.
		/// </summary>
		private static bool WaitFor(Func<bool> condition, int seconds = 60)
		{
			for (var waited = 0; waited < seconds * 1000; waited += 250)
			{
				if (condition())
					return true;
				Thread.Sleep(250);
			}
			return false;
		}
	}
}
