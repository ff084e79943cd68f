// Stand-in server (stubs/Server): its HTTP side, named by the app's setting (STAND_IN_SERVER, see
// DroidBuildConfiguration): the proxy list (one proxy, this server, for the demo and live environments), the
// /connections probe of each proxy (which plants the proxy reaches), the test map of probe URLs used when the HTTP
// port is not the probe's usual 9444, the public settings (this broker's feature switches), the maintenance
// window (none) and log uploads (accepted and dropped).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace Server
{
    public sealed class HttpFront : IDisposable
    {
        public const string BrokerName = "brightmoor";
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _address;
        private readonly int _port;

        public HttpFront(string address, int port)
        {
            _address = address;
            _port = port;
            _listener.Prefixes.Add($"http://{address}:{port}/");
            _listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "http" }.Start();
        }

        public string BaseUrl => $"http://{_address}:{_port}";

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        Serve(context);
                    }
                    catch (Exception e)
                    {
                        // The client went away or the server is stopping.
                        Log.Line($"HTTP request failed: {e.Message}");
                    }
                });
            }
        }

        private void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            string body = null;
            switch (path)
            {
                case "/plist":
                    body = ProxyList(request.RemoteEndPoint.Address.ToString());
                    break;
                case "/connections":
                    body = Connections();
                    break;
                case "/connections-test":
                    body = new JsonObject { [_address] = BaseUrl + "/connections" }.ToJsonString();
                    break;
                case "/public_settings.json":
                    body = PublicSettings();
                    break;
                case "/maintenance.json":
                    body = "{\"maintenanceStart\":0,\"maintenanceEnd\":0}";
                    break;
                default:
                    if (request.HttpMethod == "POST" && (path.StartsWith("/hello") || path.StartsWith("/troubleshooting")))
                    {
                        request.InputStream.CopyTo(Stream.Null);
                        body = "{}";
                    }
                    break;
            }
            Log.Line($"HTTP {request.HttpMethod} {request.Url.PathAndQuery} -> {(body == null ? 404 : 200)}");
            var response = context.Response;
            response.StatusCode = body == null ? 404 : 200;
            var bytes = Encoding.UTF8.GetBytes(body ?? "");
            response.ContentType = "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private string ProxyList(string clientAddress)
        {
            var environments = new JsonArray
            {
                new JsonObject { ["env_type"] = "demo", ["env_name"] = "demo" },
                new JsonObject { ["env_type"] = "live", ["env_name"] = "live" }
            };
            var proxy = new JsonObject
            {
                ["friendly_name"] = "Stand-in",
                ["hostname"] = _address,
                ["ipaddr"] = _address,
                ["force_ip"] = false,
                ["envs"] = environments
            };
            return new JsonObject
            {
                ["date"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                ["clientip"] = clientAddress,
                ["proxies"] = new JsonArray { proxy }
            }.ToJsonString();
        }

        private static string Connections()
        {
            JsonObject Plant(string plant, string environment) => new JsonObject { ["online"] = true, ["plant"] = plant, ["environment"] = environment };
            return new JsonObject
            {
                ["cs"] = new JsonObject { ["demo"] = Plant(BrokerName, "demo"), ["live"] = Plant(BrokerName, "live") },
                ["ci"] = new JsonObject { ["cid"] = Plant("cid", "live") },
                ["bt"] = new JsonObject { ["blotter"] = Plant("blotter", "live") },
                ["cp"] = new JsonObject { ["copy"] = Plant("copy", "live") }
            }.ToJsonString();
        }

        /// <summary>This broker's entry, with the switches of what the stand-in's broker side offers turned on.</summary>
        private static string PublicSettings()
        {
            var broker = new JsonObject
            {
                ["ImmutableSimplifiedName"] = BrokerName,
                ["Name"] = "Brightmoor",
                ["PlantId"] = BrokerName,
                ["IsAccountCreationEnabled"] = true,
                ["IsBottomMenuEnabled"] = true,
                ["IsCopyEnabled"] = true,
                ["IsCopyHelpButtonEnabled"] = true,
                ["IsAutomateEnabled"] = true,
                ["IsFundsManagementEnabled"] = true,
                ["IsDepositAppEnabled"] = true,
                ["IsInviteAppEnabled"] = true,
                ["IsBlotterEnabled"] = true
            };
            return new JsonArray { broker }.ToJsonString(new JsonSerializerOptions { WriteIndented = true });
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
