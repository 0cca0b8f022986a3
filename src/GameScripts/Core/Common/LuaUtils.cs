/*
 * Evaluates Lua snippets through the shared LuaService. The snippet becomes the body of a local
 * function whose parameters are the keys of a map; DoString compiles and returns that function,
 * which is then called with the map's values. Typed helpers convert the returned double to long,
 * int or float.
 */
using System;
using System.Collections.Generic;
using FF.Common;
using FF.IOC.Injection;
using SLua;
using UnityEngine;
using Assets.Src.SG.System;

namespace Assets.Src.Core.Common
{
    public static class LuaUtils
    {
        /// <summary>
        /// {0} receives the comma-separated parameter names and {1} the snippet body, which must
        /// use return to produce a value.
        /// </summary>
        private static string funcWrapper = @"
                local function fx({0})
                    {1}
                end
                return fx
            ";

        public static string WrapSrcAsFunc(string content, bool encoded, IList<string> paramNames = null)
        {
            if(encoded)
            {
                // Encoded snippets are URL-unescaped first; for example, %2B becomes +.
                content = WWW.UnEscapeURL(content);
            }
            string luaParamNames = string.Empty;
            if (paramNames.IsNotBlank())
            {
                luaParamNames = paramNames.ToString(", ");
            }
            return string.Format(funcWrapper, luaParamNames, content);
        }

        public static long RunFxGetLong(string fx, IDictionary<string, object> paramMap, bool encoded)
        {
            // Lua numbers come back as double, so the helpers read a double and then convert it.
            // Convert rounds to the nearest even value, so 2.5 gives 2 and 3.5 gives 4.
            double resultVal = RunFx<double>(fx, paramMap, encoded);
            return Convert.ToInt64(resultVal);
        }

        public static int RunFxGetInt(this string fx, IDictionary<string, object> paramMap, bool encoded = false)
        {
            double resultVal = RunFx<double>(fx, paramMap, encoded);
            return Convert.ToInt32(resultVal);
        }

        public static float RunFxGetFloat(string fx, IDictionary<string, object> paramMap, bool encoded)
        {
            double resultVal = RunFx<double>(fx, paramMap, encoded);
            return Convert.ToSingle(resultVal);
        }

        public static T RunFx<T>(this string fx, IDictionary<string, object> paramMap, bool encoded = false)
        {
            if (paramMap.IsNotBlank())
            {
                int index = 0;
                string[] paramNames = new string[paramMap.Count];
                object[] paramValues = new object[paramMap.Count];
                foreach (var item in paramMap)
                {
                    // Names and values are filled in the same enumeration, so position i of each
                    // array stays paired.
                    paramNames[index] = item.Key;
                    paramValues[index] = item.Value;
                    index++;
                }
                string fxSrc = WrapSrcAsFunc(fx, encoded, paramNames);
                LuaFunction func = LuaService.Ins.DoString<LuaFunction>(fxSrc);
                T result = (T)func.call(paramValues);
                // The compiled function is disposed right after the call and not cached, so each
                // call compiles the snippet again.
                func.Dispose();
                return result;
            }
            else
            {
                string fxSrc = WrapSrcAsFunc(fx, encoded);
                LuaFunction func = LuaService.Ins.DoString<LuaFunction>(fxSrc);
                T result = (T)func.call();
                func.Dispose();
                return result;
            }
        }

        #region MakeFunc

        public static LuaFunction MakeFunc(string luaSrc)
        {
            return LuaService.Ins.DoString<LuaFunction>(luaSrc);
        }

        #endregion

    }
}
