// Stand-in for the platform's sign-in server, as a console program: listens on 127.0.0.1 and logs every request.
//   dotnet run --project stubs/PlatformServer [-- --port N]
// The port: --port N, else the SG_PLATFORM_PORT setting, else 18860. The game entry points at the game server
// SG_GAME_SERVER_HOST:SG_GAME_SERVER_PORT (settings; default 127.0.0.1:18800). Runs until Ctrl+C.
using System;
using System.Globalization;
using System.Threading;

namespace PlatformServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = Setting("SG_PLATFORM_PORT", Server.DEFAULT_PORT);
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                }
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            using (Server server = New(Console.Out.WriteLine))
            {
                server.Start(port);
                stop.WaitOne();
            }
            return 0;
        }

        // A server whose game entry points where the settings say (SG_GAME_SERVER_HOST, SG_GAME_SERVER_PORT).
        public static Server New(Action<string> log)
        {
            Server server = new Server(log);
            string host = Environment.GetEnvironmentVariable("SG_GAME_SERVER_HOST");
            if (!string.IsNullOrEmpty(host))
            {
                server.SignIn.GameServerHost = host;
            }
            server.SignIn.GameServerPort = Setting("SG_GAME_SERVER_PORT", server.SignIn.GameServerPort);
            return server;
        }

        private static int Setting(string name, int def)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? def : int.Parse(v, CultureInfo.InvariantCulture);
        }
    }
}
