using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application;
using Core.Tools.Threading;
using Mobile.Domain.Connection;
using Mobile.Tests.Droid;
using Server;

namespace Mobile.Tests.StandIn.Trading
{
    /// <summary>
    /// The process's one app and stand-in server (DroidStartFixture; its prices move only when a test sets them), with
    /// one more user and a demo account, and the app logged in as that user until its trading connection is ready.
    /// </summary>
    public sealed class TradingStandInFixture : IDisposable
    {
        public const string Email = "trade-jobs@example.com";
        public const string Password = "secret1";

        private readonly StandInServer _server;
        private readonly TraderAccount _account;

        public TradingStandInFixture()
        {
            App = new DroidStartFixture();
            _server = App.Server.Server;
            lock (_server.State)
            {
                var user = _server.State.FindUser(Email);
                if (user == null)
                {
                    user = new User { Id = 7000, Email = Email, Password = Password, Nickname = "trader" };
                    user.Accounts.Add(new TraderAccount { Id = 7001, Login = 7001, Token = "trading-token", Balance = 10_000_00, Leverage = 100 });
                    _server.State.Users.Add(user);
                    _server.State.Save();
                }

                _account = user.Accounts.Single();
            }

            TradingReady = SignIn();
        }

        /// <summary>Signs the user in anew (whoever was signed in signs out first, as the log-out does) until trading is ready.</summary>
        public bool SignIn()
        {
            var communicator = Resolver.Instance.Resolve<IServerCommunicator>();
            var connections = Resolver.Instance.Resolve<IConnectionManager>();
            OnMain(() => connections.LogOutFromCId(DisconnectReason.ByUserLogout)).Wait(TimeSpan.FromSeconds(30));
            for (var attempt = 0; attempt < 3; attempt++)
            {
                OnMain(() => connections.LoginToCIdWithCredentials(Email, Password, false)).Wait(TimeSpan.FromSeconds(30));
                if (WaitFor(() => OnMain(() => communicator.IsReady && _server.State.Connections.Any(c => c.Kind == ConnectionKind.Trading && c.Account == _account)), 60))
                    return true;
            }
            return false;
        }

        public StandInServer Server => _server;

        public TraderAccount Account => _account;

        public DroidStartFixture App { get; }

        public bool TradingReady { get; }

        public Market Market => Server.State.Get<Market>();

        /// <summary>Runs on the app's main thread, where its repositories and commands live.</summary>
        public T OnMain<T>(Func<T> func)
        {
            var done = new TaskCompletionSource<T>();
            Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() =>
            {
                try
                {
                    done.SetResult(func());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            }, DispatcherPriority.Middle, CancellationToken.None);
            return done.Task.Wait(TimeSpan.FromSeconds(30)) ? done.Task.Result : throw new TimeoutException("main thread is blocked");
        }

        public static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            for (var waited = 0; waited < seconds * 1000; waited += 100)
            {
                if (condition())
                    return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public void Dispose()
        {
        }
    }
}
