using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Widget;
using AndroidX.Fragment.App;
using Core.Tools.Application;
using Core.Tools.Threading;
using Mobile.Domain.Connection;
using Mobile.Tests.Droid;
using Server;

namespace Mobile.Tests.StandIn.Trading
{
    /// <summary>
    /// The stand-in server in-process (prices move only when a test sets them) with one user and a demo account, made
    /// when the test assembly loads so that every start of the app in this process points at it; and the app,
    /// logged in until its trading connection is ready: started as Android starts it and logged in through its
    /// log-in screen, or, when an earlier test class of this process started it, logged in as that screen does.
    /// </summary>
    public sealed class TradingStandInFixture : IDisposable
    {
        public const string Email = "trade-jobs@example.com";
        public const string Password = "secret1";

        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "s21-trading-" + Guid.NewGuid().ToString("N"));
        private static X509Certificate2 _root;
        private static StandInServer _server;
        private static TraderAccount _account;

        [ModuleInitializer]
        internal static void StartServer()
        {
            Environment.SetEnvironmentVariable(Market.QuotePeriodSetting, "0");
            // A loopback address of its own (the HTTP front's port is fixed), so that runs at the same time don't meet.
            var address = $"127.1.{Random.Shared.Next(100, 250)}.{Random.Shared.Next(1, 250)}";
            _server = new StandInServer(address, 0, 9444, Path.Combine(Folder, "server"), Path.Combine(Folder, "root"));
            _account = new TraderAccount { Id = 7001, Login = 7001, Token = "trading-token", Balance = 10_000_00, Leverage = 100 };
            _server.State.Users.Add(new User { Id = 7000, Email = Email, Password = Password, Nickname = "trader", Accounts = { _account } });
            _server.State.Save();
            Environment.SetEnvironmentVariable(StandInServer.AppSettingName, _server.AppSetting);
            Environment.SetEnvironmentVariable("APP_DATA_ROOT", Path.Combine(Folder, "app"));
            // SSL_CERT_FILE set in this process is not seen by the TLS library, so the app trusts the server's root
            // through the user's root store (which .NET consults on Linux) while the tests run.
            _root = X509CertificateLoader.LoadCertificate(_server.RootCertificate.RawData);
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(_root);
            }
            AppDomain.CurrentDomain.ProcessExit += (_, _) => StopServer();
        }

        public TradingStandInFixture()
        {
            var started = Mobile.Domain.Async.MainThread.TaskFactory == null;
            if (started)
            {
                App = new DroidStartFixture();
                LogIn();
            }
            var communicator = Resolver.Instance.Resolve<IServerCommunicator>();
            TradingReady = started && WaitFor(() => OnMain(() => communicator.IsReady), 90);
            // A log-in of an earlier test may still be under way: the attempt is made again after it.
            for (var attempt = 0; attempt < 3 && !TradingReady; attempt++)
            {
                OnMain(() => Resolver.Instance.Resolve<IConnectionManager>().LoginToCIdWithCredentials(Email, Password, false)).Wait(TimeSpan.FromSeconds(30));
                TradingReady = WaitFor(() => OnMain(() => communicator.IsReady), 30);
            }
        }

        public StandInServer Server => _server;

        public TraderAccount Account => _account;

        /// <summary>The app this fixture started, or null when an earlier test class started it.</summary>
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
            App?.Dispose();
        }

        private static void StopServer()
        {
            _server.Dispose();
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Remove(_root);
            }
            Directory.Delete(Folder, true);
        }

        private void LogIn()
        {
            var signUp = App.WaitFor(() => Fragments().OfType<Mobile.Droid.miriNex.Views.CId.CIdCreateAccountView>().FirstOrDefault(v => v.View != null && v.DataContext != null), 60);
            App.OnUIThread(() => signUp.View.FindViewById<Button>(Mobile.Droid.miriNex.Resource.Id.SignUpShowLogInButton).PerformClick());
            var logIn = App.WaitFor(() => Fragments().OfType<Mobile.Droid.miriNex.Views.CId.CIdLoginView>().FirstOrDefault(v => v.View != null && v.DataContext != null));
            App.OnUIThread(() =>
            {
                logIn.View.FindViewById<EditText>(Mobile.Droid.miriNex.Resource.Id.LogInEmailOrPellaroEditText).Text = Email;
                logIn.View.FindViewById<EditText>(Mobile.Droid.miriNex.Resource.Id.LogInPasswordEditText).Text = Password;
                return logIn.View.FindViewById<Button>(Mobile.Droid.miriNex.Resource.Id.LogInButton).PerformClick();
            });
        }

        private static Fragment[] Fragments()
        {
            return (Android.App.ActivityThread.Top as FragmentActivity)?.SupportFragmentManager.Fragments.ToArray() ?? Array.Empty<Fragment>();
        }
    }
}
