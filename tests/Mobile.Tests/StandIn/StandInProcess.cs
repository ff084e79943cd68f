using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Server;

namespace Mobile.Tests.StandIn
{
	/// <summary>
	/// The stand-in server of this test process, started before the app (which starts once in a process) so that the
	/// app reaches it as the runner's app does through the STAND_IN_SERVER setting; its root is trusted through the
	/// current user's store (SSL_CERT_FILE is read before a test can set it). The app keeps its data in a folder of the
	/// process's own.
	/// </summary>
	public static class StandInProcess
	{
		public const string Address = "127.1.0.4";
		private static readonly object _lock = new object();
		private static StandInServer _server;

		public static StandInServer Server
		{
			get
			{
				lock (_lock)
				{
					if (_server == null)
					{
						var data = Path.Combine(Path.GetTempPath(), "stand-in-process-" + Guid.NewGuid().ToString("N"));
						_server = new StandInServer(Address, 0, FreePort(), data);
						using (var roots = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
						{
							roots.Open(OpenFlags.ReadWrite);
							roots.Add(_server.RootCertificate);
						}

						Environment.SetEnvironmentVariable(StandInServer.AppSettingName, _server.AppSetting);
						// The app's own data (settings, log) of this process, apart from other runs'.
						Environment.SetEnvironmentVariable("APP_DATA_ROOT", Path.Combine(data, "app"));
						AppDomain.CurrentDomain.ProcessExit += (sender, args) => _server.Dispose();
					}

					return _server;
				}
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
