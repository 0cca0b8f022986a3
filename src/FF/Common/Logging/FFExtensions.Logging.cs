/*
 * Gives every object level-named logging extension methods that format the message, tag it with
 * the receiver's type name and pass it to LogContext; a global switch mutes every level except
 * ERROR.
 */
using System;
using FF.Common.Logging;

/// <summary>
/// 任意对象上的日志方法：this.Info("...{0}", x)
/// </summary>
public static partial class FFExtensions
{
    /// <summary>
    /// Volatile so a switch flipped on one thread is seen by logging calls on others.
    /// </summary>
    private static volatile bool sLogEnabled = true;

    /// <summary>
    /// 是否输出日志（Error 总是输出）
    /// </summary>
    public static bool LogEnabled
    {
        get { return sLogEnabled; }
        set { sLogEnabled = value; }
    }

    public static void Debug(this object self, string format, params object[] args)
    {
        Write(LogLevel.DEBUG, self, format, args);
    }

    public static void Info(this object self, string format, params object[] args)
    {
        Write(LogLevel.INFO, self, format, args);
    }

    public static void Warn(this object self, string format, params object[] args)
    {
        Write(LogLevel.WARN, self, format, args);
    }

    public static void Error(this object self, string format, params object[] args)
    {
        Write(LogLevel.ERROR, self, format, args);
    }

    public static void Error(this object self, Exception ex)
    {
        // The exception is the only format argument, so its ToString() text is inserted as is and
        // braces inside it are not parsed.
        Write(LogLevel.ERROR, self, "{0}", new object[] { ex });
    }

    private static void Write(LogLevel level, object self, string format, object[] args)
    {
        if (!sLogEnabled && level != LogLevel.ERROR)
        {
            return;
        }
        string message;
        try
        {
            message = Formatx(format, args);
        }
        catch (FormatException)
        {
            // When formatting throws FormatException, the raw format string is logged and the
            // arguments are dropped.
            message = format;
        }
        // A Type receiver, as in typeof(Foo).Info(...), is tagged with that type's own name, Foo;
        // a null receiver is tagged "null".
        string tag = self == null ? "null" : (self as Type ?? self.GetType()).Name;
        LogContext.Log(level, tag, message);
    }
}
