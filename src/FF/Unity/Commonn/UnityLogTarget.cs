/*
 * Sends each FF log call to the Unity console as "[tag] message". ERROR goes to LogError, WARN to
 * LogWarning, and every other level to plain Log.
 */
using FF.Common.Logging;

namespace FF.Unity.Commonn
{
    /// <summary>
    /// 把 FF 日志写到 UnityEngine.Debug
    /// </summary>
    public class UnityLogTarget : LogTarget
    {
        public void Log(LogLevel level, string tag, string message)
        {
            string text = "[" + tag + "] " + message;
            switch (level)
            {
                case LogLevel.ERROR:
                    UnityEngine.Debug.LogError(text);
                    break;
                case LogLevel.WARN:
                    UnityEngine.Debug.LogWarning(text);
                    break;
                default:
                    UnityEngine.Debug.Log(text);
                    break;
            }
        }
    }
}
