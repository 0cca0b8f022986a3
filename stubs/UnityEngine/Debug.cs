// Stand-in for Unity's UnityEngine.Debug: called members only. Everything logged is printed to stdout.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        private static readonly object sLock = new object();

        /// <summary>
        /// This stub always returns true, unlike Unity, which returns false in a non-development
        /// player build.
        /// </summary>
        public static bool isDebugBuild
        {
            get { return true; }
        }

        private static void Write(LogType type, string message, string stackTrace)
        {
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            lock (sLock)
            {
                Console.Out.WriteLine(prefix + message);
                if (!string.IsNullOrEmpty(stackTrace))
                {
                    Console.Out.WriteLine(stackTrace);
                }
                Console.Out.Flush();
            }
            try
            {
                Application.RaiseLog(message, stackTrace ?? "", type);
            }
            catch (Exception)
            {
            }
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        public static void Log(object message) { Write(LogType.Log, Text(message), null); }
        /// <summary>
        /// The context argument of these overloads is dropped. In the Unity Editor, context marks
        /// the object to highlight when the console entry is selected.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogFormat(Object context, string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, Text(message), null); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogWarningFormat(Object context, string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, Text(message), null); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogAssertion(object message) { Write(LogType.Assert, Text(message), null); }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().FullName + ": " + exception.Message, exception.StackTrace);
            if (exception.InnerException != null)
            {
                LogException(exception.InnerException);
            }
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                LogAssertion("Assertion failed");
            }
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                LogAssertion(message);
            }
        }

        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                LogAssertion(message);
            }
        }

        /// <summary>
        /// These do nothing in this stub. Unity draws the lines in the Scene view, and Break pauses
        /// the Editor.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void Break() { }
        public static void ClearDeveloperConsole() { }
    }
}
