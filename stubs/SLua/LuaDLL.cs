// Stand-in for SLua's LuaInterface.LuaDLL (the Lua C API as SLua's bindings call it), LuaTypes, the
// LuaCSFunction delegate and MonoPInvokeCallbackAttribute. The calls go to the real Lua 5.4 of KeraLua.
using System;
using KeraLua;

namespace LuaInterface
{
    /// <summary>A C# function Lua calls: it reads its arguments from the stack of l and returns how many values it pushed.</summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    /// <summary>Marks a method handed to native Lua as a callback (the bindings mark every LuaCSFunction with it).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public class LuaDLL
    {
        protected LuaDLL()
        {
        }

        public static int lua_gettop(IntPtr l)
        {
            return Lua.FromIntPtr(l).GetTop();
        }

        public static void lua_settop(IntPtr l, int top)
        {
            Lua.FromIntPtr(l).SetTop(top);
        }

        public static void lua_pushstring(IntPtr l, string s)
        {
            Lua.FromIntPtr(l).PushString(s);
        }

        // Lua's own luaL_checktype raises the error with a longjmp, which must not cross the managed frames
        // of a binding: the mismatch is thrown instead, and the binding's catch hands it to Lua as an error.
        public static void luaL_checktype(IntPtr l, int p, LuaTypes t)
        {
            Lua lua = Lua.FromIntPtr(l);
            LuaType actual = lua.Type(p);
            if ((int)actual != (int)t)
            {
                throw new ArgumentException(string.Format("bad argument #{0} ({1} expected, got {2})",
                    p, lua.TypeName((LuaType)(int)t), lua.TypeName(actual)));
            }
        }
    }
}
