// Stand-in server (stubs/Server): the TLS socket that both the hub and the trading connections of the app reach (the
// proxy host of the proxy list). After TLS the client writes an HTTP-like upgrade request whose Proxy-Protocol header
// names the side: "uproxy-hub-v1" the hub, "cserver-proxy-v1" the trading server. No reply is written: frames follow.
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace Server
{
    public sealed class SocketListener : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly X509Certificate2 _certificate;
        private readonly ServerState _state;
        private readonly Dispatcher _dispatcher;

        public SocketListener(IPAddress address, int port, X509Certificate2 certificate, ServerState state, Dispatcher dispatcher)
        {
            _certificate = certificate;
            _state = state;
            _dispatcher = dispatcher;
            _listener = new TcpListener(address, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "socket accept" }.Start();
        }

        public int Port { get; }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true, Name = "connection" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            var stream = new SslStream(client.GetStream(), false);
            try
            {
                stream.AuthenticateAsServer(new SslServerAuthenticationOptions
                {
                    ServerCertificate = _certificate,
                    EnabledSslProtocols = SslProtocols.Tls12 | SslProtocols.Tls13
                });
                var protocol = ReadUpgradeRequest(stream);
                ConnectionKind kind;
                if (protocol == "uproxy-hub-v1")
                {
                    kind = ConnectionKind.Hub;
                }
                else if (protocol == "cserver-proxy-v1")
                {
                    kind = ConnectionKind.Trading;
                }
                else
                {
                    Log.Line($"refused a connection with proxy protocol '{protocol}'");
                    stream.Dispose();
                    return;
                }
                var connection = new Connection(stream, kind);
                _state.Add(connection);
                Log.Line($"{connection} connected from {client.Client.RemoteEndPoint}");
                connection.Run(_dispatcher);
                Log.Line($"{connection} closed");
            }
            catch (Exception e)
            {
                Log.Line($"connection from {client.Client.RemoteEndPoint} failed: {e.Message}");
                stream.Dispose();
            }
        }

        /// <summary>Reads the request up to its empty line; returns its Proxy-Protocol header (or null).</summary>
        private static string ReadUpgradeRequest(SslStream stream)
        {
            var text = new StringBuilder();
            while (!text.ToString().EndsWith("\r\n\r\n"))
            {
                var b = stream.ReadByte();
                if (b < 0 || text.Length > 8192)
                {
                    return null;
                }
                text.Append((char)b);
            }
            foreach (var line in text.ToString().Split("\r\n"))
            {
                var colon = line.IndexOf(':');
                if (colon > 0 && line.Substring(0, colon).Trim().Equals("Proxy-Protocol", StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(colon + 1).Trim();
                }
            }
            return null;
        }

        public void Dispose()
        {
            _listener.Stop();
            foreach (var connection in _state.Connections)
            {
                connection.Close();
            }
        }
    }
}
