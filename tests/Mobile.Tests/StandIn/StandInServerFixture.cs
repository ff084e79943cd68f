using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Server;

namespace Mobile.Tests.StandIn
{
	/// <summary>
	/// The stand-in server (stubs/Server) started in this process on its own loopback address and free ports, with an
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
