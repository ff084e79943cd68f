using System;
using System.Linq;
using System.Threading;
using Mobile.Domain.Connection;
using Server;
using Server.Identity;
using Xunit;
using Core.Tools.Application;
using Mobile.Tests.Droid;

namespace Mobile.Tests.StandIn
{
	/// <summary>
	/// Sign-up and log-in through the app's own connection code (the connection manager, the CId connection and its
	/// authenticator, as the start joins them) against the stand-in server started in this process.
	/// </summary>
	/// <summary>Sign-in changes the one started app: these tests run alone, after the others of the "Droid start" collection.</summary>
	[CollectionDefinition(Name, DisableParallelization = true)]
	public sealed class SignInCollection : ICollectionFixture<DroidStartFixture>
	{
		public const string Name = "Stand-in sign-in";
	}

	[Collection(SignInCollection.Name)]
	public class SignInTests : IDisposable
	{
		/// <summary>As short as the sign-up form takes (at least 5 characters).</summary>
		private const string Password = "abcde";
		private readonly StandInServerFixture _stand;

		public SignInTests(DroidStartFixture app)
		{
			Assert.True(app.MainContainerBuilt, "the main container was not built within a minute");
			_stand = app.Server;
		}

		/// <summary>Each test leaves the app signed out, as it found it.</summary>
		public void Dispose()
		{
			SignOut();
		}

		private static IConnectionManager Connections => Resolver.Instance.Resolve<IConnectionManager>();

		/// <summary>Each test starts signed out, as the sign-up and log-in screens are reached; the trading socket closes.</summary>
		private void SignOut()
		{
			StandInServerFixture.OnMainThread(async () =>
			{
				await Connections.LogOutFromCId(DisconnectReason.ByUserLogout);
				return true;
			});
			WaitFor(() => _stand.State.Connections.Any(c => c.Kind == ConnectionKind.Trading) ? null : _stand);
		}

		[Fact]
		public void SignUpCreatesTheUserWhoseDemoAccountTheAppCreatesAndTradesWith()
		{
			var email = NewEmail();

			SignOut();
			var result = StandInServerFixture.OnMainThread(() => Connections.SignUpToCId(email, Password, false));

			Assert.True(result.Succeed, result.Error?.Description);
			var user = _stand.State.FindUser(email);
			Assert.NotNull(user);
			Assert.Equal(Password, user.Password);
			// After sign-up the app asks for the first account itself, then logs in to trading with it.
			var trading = WaitForTrading(user);
			Assert.NotNull(trading);
			Assert.Equal(user.Accounts.Single(), trading.Account);
			Assert.Equal("demo", trading.Account.Environment);
		}

		[Fact]
		public void LogInWithThePasswordSignsTheUserIn()
		{
			var user = AddUser();
			SignOut();

			var result = StandInServerFixture.OnMainThread(() => Connections.LoginToCIdWithCredentials(user.Email, Password, false));

			Assert.True(result.Succeed, result.Error?.Description);
			Assert.Equal(user.Id, Resolver.Instance.Resolve<ICIdLoggedInUserService>().LoggedInUser.UserId);
			// Then the trading login with the user's account.
			Assert.NotNull(WaitForTrading(user));
		}

		[Fact]
		public void AWrongPasswordIsRefusedWithTheServersError()
		{
			var user = AddUser();
			SignOut();

			var result = StandInServerFixture.OnMainThread(() => Connections.LoginToCIdWithCredentials(user.Email, "wrong-password", false));

			Assert.False(result.Succeed);
			Assert.Equal(IdentityModule.AuthFailure, result.Error.ErrorCode);
		}

		/// <summary>A user with a demo account, as a sign-up leaves one.</summary>
		private User AddUser()
		{
			var state = _stand.State;
			var user = new User { Id = state.NextId(), Email = NewEmail(), Password = Password, Nickname = "trader", AuthToken = Guid.NewGuid().ToString("N") };
			state.Users.Add(user);
			var id = state.NextId();
			user.Accounts.Add(new TraderAccount { Id = id, Login = id, Token = Guid.NewGuid().ToString("N"), Balance = 1_000_000 });
			return user;
		}

		private global::Server.Connection WaitForTrading(User user)
		{
			return WaitFor(() => _stand.State.Connections.FirstOrDefault(c => c.Kind == ConnectionKind.Trading && c.Account != null && c.User == user));
		}

		private static string NewEmail() => "trader-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";

		private static T WaitFor<T>(Func<T> find, int seconds = 60) where T : class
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
