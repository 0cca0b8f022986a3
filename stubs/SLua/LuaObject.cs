// Stand-in for SLua's LuaObject: the base of the generated Lua_* bindings and the static helpers their
// functions call. A binding function reads its arguments from the stack, pushes true and its results (or,
// through error, false and the message) and returns their count; the bridge of LuaState turns that into
// values or a Lua error. reg registers the type: getTypeTable, addMember..., createTypeMetatable.
using System;
using KeraLua;

namespace SLua
{
    public class LuaObject
    {
        // The LuaInterface names under which the bindings that import only the SLua namespace reach them
        // (LuaCSFunction appears there only as typeof(LuaCSFunction) in the attribute).
        protected class LuaDLL : LuaInterface.LuaDLL
        {
        }

        protected class MonoPInvokeCallbackAttribute : LuaInterface.MonoPInvokeCallbackAttribute
        {
            public MonoPInvokeCallbackAttribute(Type type) : base(type)
            {
            }
        }

        protected delegate int LuaCSFunction(IntPtr luaState);

        private static LuaState StateOf(IntPtr l, out Lua L)
        {
            L = Lua.FromIntPtr(l);
            LuaState state = LuaState.get(l);
            if (state == null)
            {
                throw new InvalidOperationException("no SLua LuaState owns this Lua state");
            }
            return state;
        }

        #region registration

        /// <summary>Starts the registration of the class named name (dotted path of its global table).</summary>
        public static void getTypeTable(IntPtr l, string name)
        {
            Lua L;
            StateOf(l, out L).NewClass(L, name);
        }

        /// <summary>Adds an instance method, named after the binding function.</summary>
        public static void addMember(IntPtr l, LuaInterface.LuaCSFunction func)
        {
            Lua L;
            StateOf(l, out L).AddMethod(L, func.Method.Name, func);
        }

        /// <summary>Adds a property with its getter and setter (either may be null); instance false makes it static.</summary>
        public static void addMember(IntPtr l, string name, LuaInterface.LuaCSFunction get, LuaInterface.LuaCSFunction set, bool instance)
        {
            Lua L;
            StateOf(l, out L).AddProperty(L, name, get, set, instance);
        }

        /// <summary>Ends the registration: objects of type self get the members; the global class table calls con.</summary>
        public static void createTypeMetatable(IntPtr l, LuaInterface.LuaCSFunction con, Type self, Type parent = null)
        {
            Lua L;
            StateOf(l, out L).RegisterType(L, con, self, parent);
            L.Pop(1);
        }

        #endregion

        #region arguments

        public static object checkSelf(IntPtr l)
        {
            Lua L;
            object self = StateOf(l, out L).ToObject(L, 1);
            if (self == null)
            {
                throw new ArgumentException("arg 1 expect self, but get " + L.TypeName(L.Type(1)));
            }
            return self;
        }

        public static T checkSelf<T>(IntPtr l)
        {
            return (T)checkSelf(l);
        }

        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            Lua L;
            v = (T)StateOf(l, out L).ToType(L, p, typeof(T));
            return true;
        }

        public static bool checkEnum<T>(IntPtr l, int p, out T v) where T : struct
        {
            Lua L;
            v = (T)StateOf(l, out L).ToType(L, p, typeof(T));
            return true;
        }

        /// <summary>Whether the arguments from index from on are total - from + 1 values of the given types.</summary>
        public static bool matchType(IntPtr l, int total, int from, params Type[] types)
        {
            if (total - from + 1 != types.Length)
            {
                return false;
            }
            Lua L;
            LuaState state = StateOf(l, out L);
            for (int i = 0; i < types.Length; i++)
            {
                if (!state.Matches(L, from + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region results

        public static void pushValue(IntPtr l, object o)
        {
            Lua L;
            StateOf(l, out L).Push(L, o);
        }

        public static void pushEnum(IntPtr l, int e)
        {
            Lua.FromIntPtr(l).PushInteger(e);
        }

        /// <summary>Pushes false and the exception's message: what a binding function returns when it fails.</summary>
        public static int error(IntPtr l, Exception e)
        {
            while (e is System.Reflection.TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            Lua L = Lua.FromIntPtr(l);
            L.PushBoolean(false);
            L.PushString(e.Message);
            return 2;
        }

        /// <summary>Pushes the error handler for a pcall and returns its stack index.</summary>
        public static int pushTry(IntPtr l)
        {
            Lua L;
            StateOf(l, out L).PushTraceback(L);
            return L.GetTop();
        }

        #endregion
    }
}
