// Stand-in for what the device brings besides the game: the channel SDK's Android plugin, installed as the engine
// loads a plugin (stubs/SuperSDK), and the platform's sign-in server it talks to (stubs/PlatformServer): started here
// in-process on a free port of 127.0.0.1, unless the SG_PLATFORM_HOST setting names one already running
// (e.g. http://127.0.0.1:18860 for `dotnet run --project stubs/PlatformServer`).
using System;
using SuperSDKPlugin;

namespace Player
{
    public static class StandIns
    {
        // Returns the in-process platform server (null when SG_PLATFORM_HOST names another); dispose it to stop it.
        public static IDisposable Start(Action<string> log)
        {
            SuperSDKAPIForUnity.Install();
            string host = Environment.GetEnvironmentVariable("SG_PLATFORM_HOST");
            if (!string.IsNullOrEmpty(host))
            {
                SuperSDKAPIForUnity.AccessServerHost = host.TrimEnd('/');
                log("Player: platform sign-in server " + SuperSDKAPIForUnity.AccessServerHost + " (SG_PLATFORM_HOST)");
                return null;
            }
            PlatformServer.Server platform = PlatformServer.Program.New(log);
            platform.Start(0);
            SuperSDKAPIForUnity.AccessServerHost = platform.Url;
            return platform;
        }
    }
}
