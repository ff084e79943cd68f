using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Core.Tools.Application;
using Core.Tools.Threading;
using Server;

namespace Mobile.Tests.StandIn
{
	/// <summary>
	/// The stand-in server (stubs/Server) started in this process (DroidStartFixture starts one before the app and
	/// shares it as DroidStartFixture.Server) on its own loopback address and free ports, with an
	/// empty data folder of its own, so that parallel runs do not collide. The app trusts its certificate through the
	/// current user's root store, which .NET on Linux trusts beside the system's roots (SSL_CERT_FILE is read natively
	/// at start, so it can't be set from here): the root is kept in one folder under the temporary folder, so the store
	/// gets it once, and the app's own certificate checks stay as they are.
	/// </summary>
	public sealed class StandInServerFixture : IDisposable
	{
		public const string Address = "127.2.0.1";
		private readonly string _dataFolder = Path.Combine(Path.GetTempPath(), "stand-in-server-" + Guid.NewGuid().ToString("N"));

		public StandInServerFixture()
		{
			// The tests set the prices they need: the market's quotes don't move by themselves.
			Environment.SetEnvironmentVariable(Market.QuotePeriodSetting, "0");
			Server = new StandInServer(Address, 0, FreePort(), _dataFolder, Path.Combine(Path.GetTempPath(), "stand-in-server-root"));
			using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
			{
				store.Open(OpenFlags.ReadWrite);
				if (store.Certificates.Find(X509FindType.FindByThumbprint, Server.RootCertificate.Thumbprint, false).Count == 0)
				{
					store.Add(X509CertificateLoader.LoadCertificate(Server.RootCertificate.RawData));
				}
			}
		}

		public StandInServer Server { get; }

		public ServerState State => Server.State;

		public void Dispose()
		{
			Server.Dispose();
			try
			{
				Directory.Delete(_dataFolder, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>Runs the call on the app's main thread (as its view models do) and waits for what it gives.</summary>
		public static T OnMainThread<T>(Func<Task<T>> call, int seconds = 60)
		{
			var result = new TaskCompletionSource<Task<T>>();
			Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() => result.SetResult(call()), DispatcherPriority.Middle, System.Threading.CancellationToken.None);
			var task = result.Task.Wait(TimeSpan.FromSeconds(seconds)) ? result.Task.Result : throw new TimeoutException("the main thread is blocked");
			return task.Wait(TimeSpan.FromSeconds(seconds)) ? task.Result : throw new TimeoutException("no answer within " + seconds + " s");
		}

		private static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Parse(Address), 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}
}
