// Stand-in for the game's resource CDN, as a console program: serves cdn/ on 127.0.0.1 and logs every request.
//   dotnet run --project stubs/CdnServer [-- --port N]
// The port: --port N, else the SG_CDN_PORT setting, else 18880 (the game's default RES_CDN_KEY). Runs until Ctrl+C.
using System;
using System.Globalization;

namespace CdnServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string v = Environment.GetEnvironmentVariable("SG_CDN_PORT");
            int port = string.IsNullOrEmpty(v) ? Server.DEFAULT_PORT : int.Parse(v, CultureInfo.InvariantCulture);
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                }
            }

            using (Server server = new Server())
            {
                server.Start(port, true);
                Console.WriteLine("CdnServer: serving " + Server.DefaultRoot + " on http://127.0.0.1:" + server.Port);
                server.Stopping.WaitHandle.WaitOne();  // the host's console lifetime takes Ctrl+C and SIGTERM
            }
            return 0;
        }
    }
}
