// Stand-in for SLua's CustomLuaClassAttribute: marks a class SLua's generator exported to Lua (here every
// C# object reaches Lua, through its Lua_* binding or by reflection, so the mark only documents).
using System;

namespace SLua
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public class CustomLuaClassAttribute : Attribute
    {
    }
}
