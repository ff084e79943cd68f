// Stand-in server (stubs/Server): a local replacement for the outside servers the app talks to, which can't be had
// here (the sign-in hub "CId", the trading server behind the proxy hosts, the proxy list and its probe, the public
// settings). It serves them on one loopback address: `dotnet run --project stubs/Server -- [--address A] [--port P]
// [--http-port H] [--data FOLDER]`, and prints the environment to start the app with.
using System;
using System.IO;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var address = "127.1.0.1";
            var port = 443;
            var httpPort = 9444;
            string data = null;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--address": address = args[i + 1]; break;
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--http-port": httpPort = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: Server [--address 127.1.0.1] [--port 443] [--http-port 9444] [--data FOLDER]");
                        return 2;
                }
            }
            var home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "StandInServer");
            data = data ?? Path.Combine(home, address);

            using var server = new StandInServer(address, port, httpPort, data, home);
            Console.WriteLine($"Stand-in server on {address}: sockets on port {server.SocketPort}, HTTP on port {httpPort}, data in {data}");
            Console.WriteLine("Start the app with this environment:");
            Console.WriteLine($"  export {StandInServer.AppSettingName}={server.AppSetting}");
            Console.WriteLine($"  export SSL_CERT_FILE={server.RootCertificateFile}");

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.Wait();
            return 0;
        }
    }
}
