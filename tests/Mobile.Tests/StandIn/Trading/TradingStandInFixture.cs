using System;
using System.IO;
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
    /// The stand-in server in-process (prices move only when a test sets them) with one user and a demo account,
    /// and the app started against it as Android starts it, logged in through its log-in screen until its trading
    /// connection is ready.
    /// </summary>
    public sealed class TradingStandInFixture : IDisposable
    {
        public const string Email = "trader@example.com";
        public const string Password = "secret1";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "s21-trading-" + Guid.NewGuid().ToString("N"));
        private readonly X509Certificate2 _root;

        public TradingStandInFixture()
        {
            Environment.SetEnvironmentVariable(Market.QuotePeriodSetting, "0");
            Server = new StandInServer("127.1.0.2", 0, 9444, Path.Combine(_folder, "server"), Path.Combine(_folder, "root"));
            Account = new TraderAccount { Id = 7001, Login = 7001, Token = "trading-token", Balance = 10_000_00, Leverage = 100 };
            Server.State.Users.Add(new User { Id = 7000, Email = Email, Password = Password, Nickname = "trader", Accounts = { Account } });
            Server.State.Save();
            Environment.SetEnvironmentVariable(StandInServer.AppSettingName, Server.AppSetting);
            // SSL_CERT_FILE set in this process is not seen by the TLS library, so the app trusts the server's root
            // through the user's root store (which .NET consults on Linux) while the tests run.
            _root = X509CertificateLoader.LoadCertificate(Server.RootCertificate.RawData);
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(_root);
            }
            Environment.SetEnvironmentVariable("APP_DATA_ROOT", Path.Combine(_folder, "app"));

            App = new DroidStartFixture();
            LogIn();
            var communicator = Resolver.Instance.Resolve<IServerCommunicator>();
            TradingReady = WaitFor(() => OnMain(() => communicator.IsReady), 90);
        }

        public StandInServer Server { get; }

        public TraderAccount Account { get; }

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
            App.Dispose();
            Server.Dispose();
            Environment.SetEnvironmentVariable(StandInServer.AppSettingName, null);
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Remove(_root);
            }
            Directory.Delete(_folder, true);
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
