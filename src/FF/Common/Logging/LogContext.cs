/*
 * Defines log levels and a pluggable output target; LogContext keeps one process-wide target,
 * starting as a console writer, and forwards every Log call to it.
 */
namespace FF.Common.Logging
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogLevel
    {
        DEBUG,
        INFO,
        WARN,
        ERROR,
    }

    /// <summary>
    /// 日志输出目标
    /// </summary>
    public interface LogTarget
    {
        void Log(LogLevel level, string tag, string message);
    }

    /// <summary>
    /// 日志上下文：保存当前的日志输出目标，没有设置时写到控制台
    /// </summary>
    public static class LogContext
    {
        private static LogTarget sTarget = new ConsoleLogTarget();

        public static LogTarget Target
        {
            get { return sTarget; }
            // Assigning null installs a fresh console target, so Log never calls through a null
            // target.
            set { sTarget = value ?? new ConsoleLogTarget(); }
        }

        public static void Log(LogLevel level, string tag, string message)
        {
            sTarget.Log(level, tag, message);
        }
    }

    /// <summary>
    /// 写到标准输出的日志目标
    /// </summary>
    public sealed class ConsoleLogTarget : LogTarget
    {
        public void Log(LogLevel level, string tag, string message)
        {
            // Levels print by enum name, e.g. "[WARN] Unit: text".
            System.Console.WriteLine("[{0}] {1}: {2}", level, tag, message);
        }
    }
}
