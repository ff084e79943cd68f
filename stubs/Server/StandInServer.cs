// Stand-in server (stubs/Server): the whole server on one address, started by Program or in-process by tests:
// the state, the modules (every IServerModule of this assembly), the TLS socket and the HTTP front.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;

namespace Server
{
    public sealed class StandInServer : IDisposable
    {
        /// <summary>The app's setting (read in DroidBuildConfiguration): the HTTP front's base URL, a comma, the socket port.</summary>
        public const string AppSettingName = "STAND_IN_SERVER";

        private readonly SocketListener _sockets;
        private readonly HttpFront _http;

        /// <param name="rootFolder">where the certificate root is kept; the data folder when null</param>
        public StandInServer(string address, int socketPort, int httpPort, string dataFolder, string rootFolder = null)
        {
            State = new ServerState(dataFolder, address);
            var dispatcher = new Dispatcher();
            var modules = typeof(StandInServer).Assembly.GetTypes()
                .Where(type => typeof(IServerModule).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                .Where(type => type.GetConstructor(new[] { typeof(ServerState) }) != null)
                .OrderBy(type => type.FullName)
                .Select(type => (IServerModule)Activator.CreateInstance(type, State))
                .ToList();
            foreach (var module in modules)
            {
                module.Register(dispatcher);
            }
            Log.Line("modules: " + string.Join(", ", modules.Select(module => module.GetType().Name)));

            rootFolder = rootFolder ?? dataFolder;
            var root = Certificates.LoadOrCreateRoot(rootFolder);
            RootCertificateFile = Path.Combine(rootFolder, Certificates.RootPemName);
            RootCertificate = root;
            var certificate = Certificates.CreateServerCertificate(root, address);
            _sockets = new SocketListener(IPAddress.Parse(address), socketPort, certificate, State, dispatcher);
            _http = new HttpFront(address, httpPort);
        }

        public ServerState State { get; }

        public string Address => State.Address;

        public int SocketPort => _sockets.Port;

        /// <summary>The PEM file of the root that signs the server's certificate: the app trusts it through SSL_CERT_FILE.</summary>
        public string RootCertificateFile { get; }

        public System.Security.Cryptography.X509Certificates.X509Certificate2 RootCertificate { get; }

        /// <summary>The value of the app's STAND_IN_SERVER setting.</summary>
        public string AppSetting => _http.BaseUrl + "," + SocketPort;

        public void Dispose()
        {
            _sockets.Dispose();
            _http.Dispose();
        }
    }
}
