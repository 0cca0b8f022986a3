/*
 * Read-only error record for asynchronous work, holding a code, a message and an optional
 * exception. Each factory fills the fields differently: ForCode uses the code as the message too,
 * ForMsg takes DEF's code, and ForException takes the exception's type name and message. A string
 * converts to an error implicitly through ForMsg, and a null string converts to null.
 */
using System;

namespace FF.Worker.Yield
{
    /// <summary>
    /// 异步操作的错误信息
    /// </summary>
    public class ErrorMsg
    {
        /// <summary>
        /// 没有具体信息的默认错误
        /// </summary>
        public static readonly ErrorMsg DEF = new ErrorMsg("DEF", "error", null);

        private readonly string mCode;
        private readonly string mMsg;
        private readonly Exception mException;

        public ErrorMsg(string code, string msg, Exception exception)
        {
            mCode = code;
            mMsg = msg;
            mException = exception;
        }

        public string Code
        {
            get { return mCode; }
        }

        public string Msg
        {
            get { return mMsg; }
        }

        public Exception Exception
        {
            get { return mException; }
        }

        public static ErrorMsg ForCode(string code)
        {
            return new ErrorMsg(code, code, null);
        }

        public static ErrorMsg ForMsg(string msg)
        {
            return new ErrorMsg(DEF.Code, msg, null);
        }

        public static ErrorMsg ForException(Exception ex)
        {
            return new ErrorMsg(ex.GetType().Name, ex.Message, ex);
        }

        /// <summary>
        /// So assigning "timeout" gives Code "DEF" and Msg "timeout".
        /// </summary>
        public static implicit operator ErrorMsg(string msg)
        {
            return msg == null ? null : ForMsg(msg);
        }

        public override string ToString()
        {
            return "ErrorMsg[" + mCode + ": " + mMsg + "]";
        }
    }
}
