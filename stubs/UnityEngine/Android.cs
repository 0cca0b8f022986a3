// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass: called members only.
// There is no Java here: every call is handed on to AndroidJavaObject.CallHandler, which the host sets (a stand-in for
// the platform SDK); unset, a call is logged and returns the default value.
using System;

namespace UnityEngine
{
    // target: the object called (an AndroidJavaClass for static calls); returnType: typeof(void) for void calls.
    // Field reads and writes come as methodName "get:NAME" / "set:NAME".
    public delegate object AndroidJavaCallHandler(AndroidJavaObject target, string className, string methodName, object[] args, Type returnType);

    public class AndroidJavaObject : IDisposable
    {
        public static AndroidJavaCallHandler CallHandler;

        private readonly string mClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            mClassName = className;
            Hand("<init>", args, typeof(void));
        }

        internal AndroidJavaObject(string className, bool noConstructor)
        {
            mClassName = className;
        }

        private object Hand(string methodName, object[] args, Type returnType)
        {
            AndroidJavaCallHandler h = CallHandler;
            if (h == null)
            {
                Debug.LogWarning("AndroidJava: no handler for " + mClassName + "." + methodName);
                return null;
            }
            return h(this, mClassName, methodName, args ?? new object[0], returnType);
        }

        private static T Cast<T>(object o)
        {
            if (o == null)
            {
                return default(T);
            }
            if (o is T)
            {
                return (T)o;
            }
            return (T)Convert.ChangeType(o, typeof(T));
        }

        public void Call(string methodName, params object[] args)
        {
            Hand(methodName, args, typeof(void));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Cast<T>(Hand(methodName, args, typeof(T)));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Hand(methodName, args, typeof(void));
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Cast<T>(Hand(methodName, args, typeof(T)));
        }

        public T Get<T>(string fieldName)
        {
            return Cast<T>(Hand("get:" + fieldName, null, typeof(T)));
        }

        public void Set<T>(string fieldName, T val)
        {
            Hand("set:" + fieldName, new object[] { val }, typeof(void));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Get<T>(fieldName);
        }

        public void SetStatic<T>(string fieldName, T val)
        {
            Set(fieldName, val);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true)
        {
        }
    }
}
