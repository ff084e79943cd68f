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
		private readonly DroidStartFixture _app;

		public SignInTests(DroidStartFixture app)
		{
			Assert.True(app.MainContainerBuilt, "the main container was not built within a minute");
			_app = app;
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

		/// <summary>
		/// Google on the first screen: a cancelled pick signs no one in and shows no error; a picked new e-mail is signed
		/// up by the hub, and the app trades on the demo account it creates.
		/// </summary>
		[Fact]
		public void GoogleOnTheFirstScreenSignsAPickedNewEMailUpAndACancelledPickNoOne()
		{
			var email = NewEmail();
			SignOut();
			var screen = Show<Mobile.ViewModels.CId.CIdCreateAccountViewModel, Mobile.Droid.miriNex.Views.CId.CIdCreateAccountView>();
			try
			{
				var windows = _app.OnUIThread(() => ((Android.Views.ViewGroup)Android.App.ActivityThread.Top.Window.DecorView).ChildCount);
				Tap(screen, Mobile.Droid.miriNex.Resource.Id.SignUpGoogleButton);
				Thread.Sleep(2000);
				Assert.Equal(windows, _app.OnUIThread(() => ((Android.Views.ViewGroup)Android.App.ActivityThread.Top.Window.DecorView).ChildCount));
				Assert.Null(StandInServerFixture.OnMainThread(() => System.Threading.Tasks.Task.FromResult(Resolver.Instance.Resolve<ICIdLoggedInUserService>().LoggedInUser)));

				SocialSignIn.SignInAccount.PickNext(email);
				Tap(screen, Mobile.Droid.miriNex.Resource.Id.SignUpGoogleButton);

				var user = WaitFor(() => _stand.State.FindUser(email));
				Assert.NotNull(user);
				Assert.Null(user.Password);
				Assert.NotNull(WaitForTrading(user));
			}
			finally
			{
				Views.ScreenHost.CloseAll(_app);
			}
		}

		/// <summary>Facebook on the log-in screen signs a picked known e-mail in, to its own account.</summary>
		[Fact]
		public void FacebookOnTheLogInScreenSignsAPickedKnownEMailIn()
		{
			var user = AddUser();
			SignOut();
			var screen = Show<Mobile.ViewModels.CId.CIdLoginViewModel, Mobile.Droid.miriNex.Views.CId.CIdLoginView>();
			try
			{
				SocialSignIn.SignInAccount.PickNext(user.Email);
				Tap(screen, Mobile.Droid.miriNex.Resource.Id.LogInFacebookButton);

				Assert.NotNull(WaitForTrading(user));
				Assert.Equal(user.Id, StandInServerFixture.OnMainThread(() => System.Threading.Tasks.Task.FromResult(Resolver.Instance.Resolve<ICIdLoggedInUserService>().LoggedInUser.UserId)));
				Assert.Single(_stand.State.Users, known => known.Email == user.Email);
			}
			finally
			{
				Views.ScreenHost.CloseAll(_app);
			}
		}

		private AndroidX.Fragment.App.Fragment Show<TViewModel, TView>() where TView : AndroidX.Fragment.App.Fragment, new()
		{
			return Views.ScreenHost.Show<TView>(_app, Views.ScreenHost.Create<TViewModel>());
		}

		private void Tap(AndroidX.Fragment.App.Fragment screen, int buttonId)
		{
			Assert.True(_app.WaitFor(() => screen.View.FindViewById<Android.Widget.Button>(buttonId) is { Enabled: true } button ? button : null) != null);
			Assert.True(_app.OnUIThread(() => screen.View.FindViewById<Android.Widget.Button>(buttonId).PerformClick()));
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
