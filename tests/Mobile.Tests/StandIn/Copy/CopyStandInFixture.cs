using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Application;
using Core.Tools.Threading;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Tests.Droid;
using Server;
using Xunit;

namespace Mobile.Tests.StandIn.Copy
{
	[CollectionDefinition(CopyStandInFixture.Collection, DisableParallelization = true)]
	public sealed class CopyStandInCollection : ICollectionFixture<CopyStandInFixture>
	{
	}

	/// <summary>
	/// The stand-in server of this process (DroidStartFixture.StandIn), a user with a demo account (and one
	/// trader they invited), and the app started as on a device and signed in as that user.
	/// </summary>
	public sealed class CopyStandInFixture : IDisposable
	{
		public const string Collection = "Copy stand-in";
		private const string Password = "Secret123!";

		public CopyStandInFixture()
		{
			// The strategy providers trade every 30 s (open for 20 s), so a copying gets positions soon.
			Environment.SetEnvironmentVariable("STAND_IN_COPY_TRADE_MS", "30000");
			// The one app of this process, started against the stand-in server of this process.
			App = new DroidStartFixture();
			Server = DroidStartFixture.StandIn.Server;
			User = new User { Id = 5001, Email = "copier@brightmoor.example", Password = Password, Nickname = "copier", CreatedMs = 1 };
			Account = new TraderAccount { Id = 5002, Login = 5002, Token = "copier-token", Balance = 1_000_000, RegistrationMs = 2 };
			User.Accounts.Add(Account);
			User.Accounts.Add(new TraderAccount { Id = 5005, Login = 5005, Token = "copier-second-token", Balance = 500_000, RegistrationMs = 5 });
			var invited = new User { Id = 5003, Email = "friend@brightmoor.example", Password = Password, Nickname = "friend", CreatedMs = 3, SponsorUserId = User.Id };
			invited.Accounts.Add(new TraderAccount { Id = 5004, Login = 5004, Token = "friend-token", RegistrationMs = 4 });
			Server.State.Users.Add(User);
			Server.State.Users.Add(invited);
			Server.State.Save();

			Await(async () =>
			{
				await Resolve<IConnectionManager>().LogOutFromCId(DisconnectReason.ByUserLogout);
				return true;
			});
			var signedIn = Await(() => Resolve<IConnectionManager>().LoginToCIdWithCredentials(User.Email, Password, false));
			if (!signedIn.Succeed)
			{
				throw new InvalidOperationException("Sign-in to the stand-in server failed: " + signedIn.Error?.Description);
			}
		}

		public StandInServer Server { get; }

		public DroidStartFixture App { get; }

		public User User { get; }

		public TraderAccount Account { get; }

		/// <summary>The app's services are made and called on its Main thread (not Android's UI thread).</summary>
		public T Resolve<T>() => OnMain(() => Resolver.Instance.Resolve<T>());

		public T OnMain<T>(Func<T> func)
		{
			if (Thread.CurrentThread.Name == "Main")
			{
				return func();
			}

			var result = default(T);
			var done = Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() => result = func(), DispatcherPriority.High, CancellationToken.None);
			return done.Wait(TimeSpan.FromSeconds(30)) ? result : throw new TimeoutException("The app's Main thread is blocked");
		}

		public void OnMain(Action action) => OnMain(() =>
		{
			action();
			return true;
		});

		/// <summary>Runs an app call on the Main thread and waits for its task.</summary>
		public T Await<T>(Func<Task<T>> call)
		{
			var task = OnMain(call);
			return task.Wait(TimeSpan.FromSeconds(90)) ? task.Result : throw new TimeoutException("The app's request did not finish");
		}

		public T AwaitPromise<T>(Func<IPromise<T>> call)
		{
			var done = new TaskCompletionSource<T>();
			OnMain(() =>
			{
				var promise = call();
				promise.Completed += result => done.TrySetResult(result);
				promise.Cancelled += () => done.TrySetCanceled();
			});
			return done.Task.Wait(TimeSpan.FromSeconds(90)) ? done.Task.Result : throw new TimeoutException("The app's request did not finish");
		}

		/// <summary>Waits until the value read on the UI thread is what the condition looks for; returns the last value.</summary>
		public T WaitFor<T>(Func<T> read, Func<T, bool> condition, int seconds = 40)
		{
			var value = default(T);
			for (var waited = 0; waited < seconds * 1000; waited += 100)
			{
				value = OnMain(read);
				if (condition(value))
				{
					return value;
				}

				Thread.Sleep(100);
			}

			return value;
		}

		/// <summary>A market order filled by the trading server on one of the user's accounts that the app is not trading
		/// on (as from another of the user's devices; the engine answers the connection it is given, here the app's hub
		/// connection lent the account); returns the account's login and the new position's id.</summary>
		public (long Login, long PositionId) MakeDeal()
		{
			var connections = Server.State.Connections;
			var account = User.Accounts.First(a => !connections.Any(c => c.Kind == ConnectionKind.Trading && c.Account?.Id == a.Id));
			var connection = connections.First(c => c.Kind == ConnectionKind.Hub && c.User?.Id == User.Id);
			var symbol = MarketData.Symbols.First(s => s.Name == "EURUSD");
			connection.Account = account;
			try
			{
				OrderEngine.Of(Server.State).NewOrder(connection, new ProtoNewOrderReq
				{
					SymbolId = symbol.Id, OrderType = ProtoOrderType.Market, TradeSide = ProtoTradeSide.Buy, Volume = symbol.MinVolume
				}, null);
			}
			finally
			{
				connection.Account = null;
			}

			return (account.Login, account.Positions.Last().Id);
		}

		/// <summary>The app and the server are the process's: they stay for the other tests.</summary>
		public void Dispose()
		{
		}
	}
}
