// Stand-in for SLua's LuaSvr: makes the LuaState, registers every generated Lua_* binding (each LuaObject
// subclass with a static reg(IntPtr) in the loaded assemblies) and starts the main script.
using System;
using System.Reflection;

namespace SLua
{
    public class LuaSvr
    {
        public LuaState luaState { get; private set; }

        /// <summary>Makes the state and binds the types; tick gets the progress in percent, complete is called when done.</summary>
        public void init(Action<int> tick, Action complete)
        {
            luaState = new LuaState();
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            for (int i = 0; i < assemblies.Length; i++)
            {
                if (!UsesSLua(assemblies[i]))
                {
                    continue;
                }
                foreach (Type type in TypesOf(assemblies[i]))
                {
                    if (!type.IsSubclassOf(typeof(LuaObject)) || type.IsAbstract || type.IsGenericTypeDefinition)
                    {
                        continue;
                    }
                    MethodInfo reg = type.GetMethod("reg", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IntPtr) }, null);
                    if (reg == null)
                    {
                        continue;
                    }
                    try
                    {
                        reg.Invoke(null, new object[] { luaState.L });
                    }
                    catch (Exception e)
                    {
                        UnityEngine.Debug.LogError("[SLua] binding " + type.Name + " failed: " + (e.InnerException ?? e).Message);
                    }
                }
                if (tick != null)
                {
                    tick((i + 1) * 100 / assemblies.Length);
                }
            }
            if (complete != null)
            {
                complete();
            }
        }

        /// <summary>Requires the main script through Lua's package.path and calls its global main if it has one;
        /// returns what that gives, or null (with a warning) when the script can't be run.</summary>
        public object start(string main)
        {
            if (string.IsNullOrEmpty(main))
            {
                return null;
            }
            LuaFunction starter = (LuaFunction)luaState.doString(@"
                return function(name)
                    local m = require(name)
                    if type(_G.main) == 'function' then return _G.main() end
                    return m
                end", "LuaSvr.start");
            try
            {
                return starter.call(main);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("[SLua] main script " + main + " not run: " + e.Message.Split('\n')[0]);
                return null;
            }
            finally
            {
                starter.Dispose();
            }
        }

        private static bool UsesSLua(Assembly assembly)
        {
            if (assembly == typeof(LuaObject).Assembly)
            {
                return true;
            }
            foreach (AssemblyName name in assembly.GetReferencedAssemblies())
            {
                if (name.Name == typeof(LuaObject).Assembly.GetName().Name)
                {
                    return true;
                }
            }
            return false;
        }

        private static Type[] TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return Array.FindAll(e.Types, t => t != null);
            }
        }
    }
}
