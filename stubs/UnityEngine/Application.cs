// Stand-in for Unity's UnityEngine.Application, Screen, SystemInfo, SleepTimeout and their enums: called members only.
// Paths: SG_DATA_DIR (else ~/.sg-client, else the temp folder) holds persistentDataPath, the cache and PlayerPrefs;
// dataPath is the Data folder beside the program (its Resources folder may hold art files). The version is the
// SG_APP_VERSION setting (default 1.0.0).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Application
    {
        private static string sRoot;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        /// <summary>
        /// Both events fire at once on the caller's thread here. In Unity, logMessageReceived gets
        /// only messages logged on the main thread.
        /// </summary>
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback a = logMessageReceived;
            if (a != null)
            {
                a(condition, stackTrace, type);
            }
            a = logMessageReceivedThreaded;
            if (a != null)
            {
                a(condition, stackTrace, type);
            }
        }

        internal static string Root
        {
            get
            {
                if (sRoot == null)
                {
                    string dir = Environment.GetEnvironmentVariable("SG_DATA_DIR");
                    if (string.IsNullOrEmpty(dir))
                    {
                        string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                        dir = string.IsNullOrEmpty(home) ? Path.Combine(Path.GetTempPath(), "sg-client") : Path.Combine(home, ".sg-client");
                    }
                    Directory.CreateDirectory(dir);
                    sRoot = dir;
                }
                return sRoot;
            }
        }

        public static string version
        {
            get
            {
                string v = Environment.GetEnvironmentVariable("SG_APP_VERSION");
                return string.IsNullOrEmpty(v) ? "1.0.0" : v;
            }
        }

        /// <summary>
        /// This is a fixed string, unlike Unity, which gives the version of the running engine.
        /// </summary>
        public static string unityVersion { get { return "5.6.0f3"; } }
        public static string productName { get { return "SG"; } }
        public static string companyName { get { return "SG"; } }
        public static string identifier { get { return "com.sg.client"; } }
        public static string bundleIdentifier { get { return identifier; } }

        public static RuntimePlatform platform
        {
            // This is always LinuxPlayer, whatever the host, while Unity reports the platform that
            // is actually running.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }
        public static bool runInBackground { get; set; }

        public static NetworkReachability internetReachability
        {
            // This always reports a local network connection, while Unity reports the device's
            // current network state.
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static int targetFrameRate { get; set; }

        public static string dataPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Data"); }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        public static string persistentDataPath
        {
            get
            {
                string p = Path.Combine(Root, "persistent");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                string p = Path.Combine(Root, "cache");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static void Quit()
        {
            Engine.Quit();
        }

        public static void OpenURL(string url)
        {
            // This only logs the URL, while Unity opens it.
            Debug.Log("Application.OpenURL: " + url);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        private static int sWidth = 1280;
        private static int sHeight = 720;

        public static int width { get { return sWidth; } }
        public static int height { get { return sHeight; } }
        /// <summary>
        /// This is fixed at 160, while Unity reports the display's DPI.
        /// </summary>
        public static float dpi { get { return 160f; } }
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }

        public static Rect safeArea
        {
            // This is always the whole screen, while Unity leaves out areas such as notches.
            get { return new Rect(0f, 0f, sWidth, sHeight); }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            sWidth = width;
            sHeight = height;
            fullScreen = fullscreen;
        }
    }

    public static class SystemInfo
    {
        private static string sId;

        // A stable id for this machine: kept in the data folder.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (sId == null)
                {
                    string file = Path.Combine(Application.Root, "device-id");
                    if (File.Exists(file))
                    {
                        sId = File.ReadAllText(file).Trim();
                    }
                    if (string.IsNullOrEmpty(sId))
                    {
                        sId = Guid.NewGuid().ToString("N");
                        File.WriteAllText(file, sId);
                    }
                }
                return sId;
            }
        }

        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        /// <summary>
        /// This is fixed at 4096, while Unity reports the machine's memory in megabytes.
        /// </summary>
        public static int systemMemorySize { get { return 4096; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string graphicsDeviceName { get { return "none"; } }
    }
}
