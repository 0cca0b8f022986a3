// Stand-in for the game's resource CDN: ASP.NET Core's static file server on 127.0.0.1 over one folder, by default
// cdn/ beside the program (res/<platform>/ResInfos.txt, `ver=name` a line, and the packages res/<platform>/<name>.zip).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;

namespace CdnServer
{
    public sealed class Server : IDisposable
    {
        // The port when run on its own (the game's default RES_CDN_KEY names it).
        public const int DEFAULT_PORT = 18880;

        private WebApplication mApp;

        // The folder served.
        public static string DefaultRoot
        {
            get { return Path.Combine(AppContext.BaseDirectory, "cdn"); }
        }

        // The port listened on (the one given, or the one the system picked for port 0).
        public int Port { get; private set; }

        // Cancelled when the host is asked to stop (ASP.NET Core's console lifetime: Ctrl+C, SIGTERM).
        public CancellationToken Stopping
        {
            get { return mApp.Lifetime.ApplicationStopping; }
        }

        // Starts listening; log: ASP.NET Core's own request log on the console.
        public void Start(int port, bool log = false)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            if (!log)
            {
                builder.Logging.ClearProviders();
            }
            mApp = builder.Build();
            mApp.UseStaticFiles(new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(DefaultRoot),
                ServeUnknownFileTypes = true
            });
            mApp.StartAsync().GetAwaiter().GetResult();
            Port = new Uri(mApp.Urls.First()).Port;
        }

        public void Dispose()
        {
            if (mApp != null)
            {
                mApp.StopAsync().GetAwaiter().GetResult();
                mApp = null;
            }
        }
    }
}
