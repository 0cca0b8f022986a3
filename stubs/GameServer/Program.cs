// Stand-in for the game's server, as a console program: listens on 127.0.0.1 and logs every request it answers.
//   dotnet run --project stubs/GameServer [-- --port N]
// The port: --port N, else the SG_GAME_SERVER_PORT setting, else 18800 (the one DEV_GAME_ENTRY names by default).
// Runs until Ctrl+C (or it is killed).
using System;
using System.Globalization;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = Server.DEFAULT_PORT;
            string setting = Environment.GetEnvironmentVariable("SG_GAME_SERVER_PORT");
            if (!string.IsNullOrEmpty(setting))
            {
                port = int.Parse(setting, CultureInfo.InvariantCulture);
            }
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
            using (Server server = new Server(Console.Out.WriteLine))
            {
                server.Start(port);
                stop.WaitOne();
            }
            return 0;
        }
    }
}
