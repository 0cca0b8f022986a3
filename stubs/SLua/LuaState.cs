// Stand-in for SLua's LuaState: one real Lua 5.4 state (KeraLua) and the bridge SLua keeps around it:
// C# objects live in Lua as userdata whose metatable is the one their Lua_* binding registered (through
// LuaObject.getTypeTable/addMember/createTypeMetatable), or, for a type without binding, one that reaches
// the object's public members by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaInterface;

namespace SLua
{
    public class LuaState : IDisposable
    {
        // Lua side of the bridge. Its arguments are the C# callbacks below; it returns the helper table.
        // A C# function answers (true, results...) or (false, message): check turns the latter into a Lua error.
        private const string BRIDGE = @"
local reflectIndex, reflectNewIndex, reflectCall, gc, eq, tostr = ...
local error, rawset = error, rawset
local function check(ok, ...)
    if not ok then error((...), 2) end
    return ...
end
local H = {}
function H.newClass(name)
    return { name = name, methods = {}, getters = {}, setters = {}, sgetters = {}, ssetters = {} }
end
function H.addMethod(cls, name, f)
    cls.methods[name] = function(...) return check(f(...)) end
end
function H.addProperty(cls, name, get, set, instance)
    if instance then
        cls.getters[name] = get
        cls.setters[name] = set
    else
        cls.sgetters[name] = get
        cls.ssetters[name] = set
    end
end
function H.makeMeta(cls)
    local mt = { __gc = gc, __eq = eq, __tostring = tostr }
    mt.__index = function(self, k)
        local c = cls
        while c do
            local m = c.methods[k]
            if m ~= nil then return m end
            local g = c.getters[k]
            if g ~= nil then return check(g(self)) end
            c = c.parent
        end
        local kind, v = reflectIndex(self, k)
        if kind == 2 then
            return function(s, ...) return check(reflectCall(s, k, ...)) end
        elseif kind == 1 then
            return v
        end
        error(v, 2)
    end
    mt.__newindex = function(self, k, v)
        local c = cls
        while c do
            local s = c.setters[k]
            if s ~= nil then check(s(self, v)) return end
            c = c.parent
        end
        check(reflectNewIndex(self, k, v))
    end
    return mt
end
function H.makeClassTable(cls, ctor)
    local mt = {}
    if ctor then
        mt.__call = function(...) return check(ctor(...)) end
    end
    mt.__index = function(t, k)
        local g = cls.sgetters[k]
        if g ~= nil then return check(g(t)) end
    end
    mt.__newindex = function(t, k, v)
        local s = cls.ssetters[k]
        if s ~= nil then check(s(t, v)) else rawset(t, k, v) end
    end
    return setmetatable({}, mt)
end
function H.setGlobal(path, v)
    local t = _G
    local names = {}
    for n in string.gmatch(path, '[^%.]+') do names[#names + 1] = n end
    for i = 1, #names - 1 do
        local n = names[i]
        if type(t[n]) ~= 'table' then rawset(t, n, {}) end
        t = t[n]
    end
    rawset(t, names[#names], v)
end
-- names of the Lua 5.1 that SLua ran, which the game's formulas may still use
math.pow = math.pow or function(a, b) return a ^ b end
math.mod = math.mod or math.fmod
unpack = unpack or table.unpack
loadstring = loadstring or load
table.getn = table.getn or function(t) return #t end
return H
";

        private class TypeEntry
        {
            public int ClassRef;
            public int MetaRef;
            public Type Parent;
        }

        private static readonly Dictionary<IntPtr, LuaState> sStates = new Dictionary<IntPtr, LuaState>();

        private Lua mLua;
        private readonly Dictionary<int, object> mObjects = new Dictionary<int, object>();
        private int mNextObjectId = 1;
        private readonly Dictionary<LuaCSFunction, KeraLua.LuaFunction> mFunctions = new Dictionary<LuaCSFunction, KeraLua.LuaFunction>();
        private readonly Dictionary<Type, TypeEntry> mTypes = new Dictionary<Type, TypeEntry>();
        private readonly Dictionary<Type, int> mMetaCache = new Dictionary<Type, int>();
        private readonly Dictionary<int, LuaDelegate> mDelegates = new Dictionary<int, LuaDelegate>();
        private readonly KeraLua.LuaFunction mReflectIndex;
        private readonly KeraLua.LuaFunction mReflectNewIndex;
        private readonly KeraLua.LuaFunction mReflectCall;
        private readonly KeraLua.LuaFunction mGc;
        private readonly KeraLua.LuaFunction mEq;
        private readonly KeraLua.LuaFunction mToString;
        private int mHelperRef;
        private int mReflectMetaRef;
        private int mDelegateTableRef;
        private int mTracebackRef;

        public LuaState()
        {
            mLua = new Lua();
            mLua.Encoding = Encoding.UTF8;
            mReflectIndex = ReflectIndex;
            mReflectNewIndex = ReflectNewIndex;
            mReflectCall = ReflectCall;
            mGc = CollectObject;
            mEq = ObjectsEqual;
            mToString = ObjectToString;
            lock (sStates)
            {
                sStates[mLua.Handle] = this;
            }

            Lua L = mLua;
            if (L.LoadString(BRIDGE, "slua_bridge") != LuaStatus.OK)
            {
                throw new Exception(L.ToString(-1, false));
            }
            L.PushCFunction(mReflectIndex);
            L.PushCFunction(mReflectNewIndex);
            L.PushCFunction(mReflectCall);
            L.PushCFunction(mGc);
            L.PushCFunction(mEq);
            L.PushCFunction(mToString);
            Call(L, 6, 1);
            mHelperRef = L.Ref(LuaRegistry.Index);

            PushHelper(L, "makeMeta");
            L.PushNil();
            Call(L, 1, 1);
            mReflectMetaRef = L.Ref(LuaRegistry.Index);

            L.NewTable();
            mDelegateTableRef = L.Ref(LuaRegistry.Index);

            L.GetGlobal("debug");
            L.GetField(-1, "traceback");
            mTracebackRef = L.Ref(LuaRegistry.Index);
            L.Pop(1);
        }

        /// <summary>The raw state, as the bindings and LuaDLL take it.</summary>
        public IntPtr L
        {
            get { return mLua.Handle; }
        }

        internal Lua Lua
        {
            get { return mLua; }
        }

        /// <summary>The LuaState that owns the raw state (or coroutine) l.</summary>
        public static LuaState get(IntPtr l)
        {
            lock (sStates)
            {
                LuaState state;
                if (sStates.TryGetValue(l, out state))
                {
                    return state;
                }
                Lua lua = Lua.FromIntPtr(l);
                if (lua != null && lua.MainThread != null && sStates.TryGetValue(lua.MainThread.Handle, out state))
                {
                    return state;
                }
                return null;
            }
        }

        /// <summary>Runs the chunk and returns what it returns: nothing gives null, one value that value, more an object[].</summary>
        public object doString(string str)
        {
            return doString(str, "chunk");
        }

        public object doString(string str, string chunkName)
        {
            lock (this)
            {
                Lua L = mLua;
                int top = L.GetTop();
                try
                {
                    PushTraceback(L);
                    int errFunc = L.GetTop();
                    if (L.LoadString(str, chunkName) != LuaStatus.OK)
                    {
                        throw new Exception(L.ToString(-1, false));
                    }
                    if (L.PCall(0, -1, errFunc) != LuaStatus.OK)
                    {
                        throw new Exception(L.ToString(-1, false));
                    }
                    return Results(L, errFunc + 1, L.GetTop() - errFunc);
                }
                finally
                {
                    L.SetTop(top);
                }
            }
        }

        public void Dispose()
        {
            lock (sStates)
            {
                sStates.Remove(mLua.Handle);
            }
            mLua.Dispose();
        }

        #region calls

        internal object Call(LuaFunction func, object[] args)
        {
            lock (this)
            {
                Lua L = mLua;
                int top = L.GetTop();
                try
                {
                    PushTraceback(L);
                    int errFunc = L.GetTop();
                    func.push(L);
                    int n = args == null ? 0 : args.Length;
                    for (int i = 0; i < n; i++)
                    {
                        Push(L, args[i]);
                    }
                    if (L.PCall(n, -1, errFunc) != LuaStatus.OK)
                    {
                        throw new Exception(L.ToString(-1, false));
                    }
                    return Results(L, errFunc + 1, L.GetTop() - errFunc);
                }
                finally
                {
                    L.SetTop(top);
                }
            }
        }

        internal void PushTraceback(Lua L)
        {
            L.RawGetInteger(LuaRegistry.Index, mTracebackRef);
        }

        internal void Unref(int reference)
        {
            lock (this)
            {
                mLua.Unref(LuaRegistry.Index, reference);
            }
        }

        private object Results(Lua L, int from, int count)
        {
            if (count <= 0)
            {
                return null;
            }
            if (count == 1)
            {
                return ToValue(L, from);
            }
            object[] results = new object[count];
            for (int i = 0; i < count; i++)
            {
                results[i] = ToValue(L, from + i);
            }
            return results;
        }

        private static void Call(Lua L, int nargs, int nresults)
        {
            if (L.PCall(nargs, nresults, 0) != LuaStatus.OK)
            {
                string msg = L.ToString(-1, false);
                L.Pop(1);
                throw new Exception(msg);
            }
        }

        #endregion

        #region C# to Lua

        internal void Push(Lua L, object o)
        {
            if (o == null)
            {
                L.PushNil();
                return;
            }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean:
                    L.PushBoolean((bool)o);
                    return;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                    L.PushInteger(Convert.ToInt64(o));
                    return;
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    L.PushNumber(Convert.ToDouble(o));
                    return;
                case TypeCode.Char:
                case TypeCode.String:
                    L.PushString(o.ToString());
                    return;
            }
            LuaVar luaVar = o as LuaVar;
            if (luaVar != null)
            {
                luaVar.push(L);
                return;
            }
            LuaCSFunction func = o as LuaCSFunction;
            if (func != null)
            {
                PushFunction(L, func);
                return;
            }
            if (o is IntPtr)
            {
                L.PushLightUserData((IntPtr)o);
                return;
            }
            PushObject(L, o);
        }

        internal void PushObject(Lua L, object o)
        {
            int id;
            lock (mObjects)
            {
                id = mNextObjectId++;
                mObjects[id] = o;
            }
            // Each call makes a new userdata with a new id, even for a reference-type object
            // already in Lua, unlike SLua, whose object cache hands back the userdata it made
            // before for that object. Here two pushes of one object are different userdata, and
            // only the __eq callback makes them compare equal.
            IntPtr block = L.NewUserData(sizeof(int));
            Marshal.WriteInt32(block, id);
            L.RawGetInteger(LuaRegistry.Index, MetaRefFor(o.GetType()));
            L.SetMetaTable(-2);
        }

        internal void PushFunction(Lua L, LuaCSFunction f)
        {
            KeraLua.LuaFunction native;
            lock (mFunctions)
            {
                if (!mFunctions.TryGetValue(f, out native))
                {
                    native = new KeraLua.LuaFunction(f.Invoke);
                    mFunctions[f] = native;
                }
            }
            L.PushCFunction(native);
        }

        #endregion

        #region Lua to C#

        /// <summary>The value at idx as SLua hands it to C#: numbers as double, functions as LuaFunction, C# objects as themselves.</summary>
        internal object ToValue(Lua L, int idx)
        {
            switch (L.Type(idx))
            {
                case LuaType.Boolean:
                    return L.ToBoolean(idx);
                case LuaType.Number:
                    return L.ToNumber(idx);
                case LuaType.String:
                    return L.ToString(idx, false);
                case LuaType.Table:
                    return new LuaTable(this, RefAt(L, idx));
                case LuaType.Function:
                    return new LuaFunction(this, RefAt(L, idx));
                case LuaType.UserData:
                    return ToObject(L, idx);
                case LuaType.LightUserData:
                    return L.ToUserData(idx);
                default:
                    return null;
            }
        }

        /// <summary>The C# object a userdata at idx stands for (null for any other value).</summary>
        internal object ToObject(Lua L, int idx)
        {
            if (L.Type(idx) != LuaType.UserData)
            {
                return null;
            }
            IntPtr block = L.ToUserData(idx);
            if (block == IntPtr.Zero)
            {
                return null;
            }
            object o;
            lock (mObjects)
            {
                mObjects.TryGetValue(Marshal.ReadInt32(block), out o);
            }
            return o;
        }

        /// <summary>The value at idx converted to type t; throws when it can't be.</summary>
        internal object ToType(Lua L, int idx, Type t)
        {
            LuaType lt = L.Type(idx);
            if (t == typeof(object))
            {
                return ToValue(L, idx);
            }
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(bool))
            {
                return L.ToBoolean(idx);
            }
            if (lt == LuaType.Nil || lt == LuaType.None)
            {
                if (!t.IsValueType || u != t)
                {
                    return null;
                }
                throw new ArgumentException(string.Format("bad argument #{0} ({1} expected, got nil)", idx, t.Name));
            }
            if (u == typeof(bool))
            {
                return L.ToBoolean(idx);
            }
            if (lt == LuaType.Number)
            {
                if (u.IsEnum)
                {
                    return Enum.ToObject(u, L.IsInteger(idx) ? L.ToInteger(idx) : (long)L.ToNumber(idx));
                }
                if (u == typeof(string))
                {
                    return L.IsInteger(idx)
                        ? L.ToInteger(idx).ToString(CultureInfo.InvariantCulture)
                        : L.ToNumber(idx).ToString("R", CultureInfo.InvariantCulture);
                }
                switch (Type.GetTypeCode(u))
                {
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        return Convert.ChangeType(L.ToNumber(idx), u, CultureInfo.InvariantCulture);
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                        long n = L.IsInteger(idx) ? L.ToInteger(idx) : (long)L.ToNumber(idx);
                        return Convert.ChangeType(n, u, CultureInfo.InvariantCulture);
                }
            }
            if (lt == LuaType.String && u.IsEnum)
            {
                return Enum.Parse(u, L.ToString(idx, false));
            }
            if (lt == LuaType.Function && typeof(LuaDelegate).IsAssignableFrom(u))
            {
                return DelegateFor(L, idx);
            }
            object v = ToValue(L, idx);
            if (u.IsInstanceOfType(v))
            {
                return v;
            }
            LuaVar luaVar = v as LuaVar;
            if (luaVar != null)
            {
                luaVar.Dispose();
            }
            throw new ArgumentException(string.Format("bad argument #{0} ({1} expected, got {2})",
                idx, t.Name, v == null ? L.TypeName(lt) : v.GetType().Name));
        }

        /// <summary>Whether the value at idx could be handed to a parameter of type t.</summary>
        internal bool Matches(Lua L, int idx, Type t)
        {
            LuaType lt = L.Type(idx);
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (lt)
            {
                case LuaType.None:
                case LuaType.Nil:
                    return !t.IsValueType || u != t;
                case LuaType.Boolean:
                    return u == typeof(bool) || u == typeof(object);
                case LuaType.Number:
                    return u.IsPrimitive && u != typeof(bool) || u.IsEnum || u == typeof(decimal) || u == typeof(object);
                case LuaType.String:
                    return u == typeof(string) || u == typeof(object);
                case LuaType.Function:
                    return typeof(LuaFunction).IsAssignableFrom(u) || u == typeof(object);
                case LuaType.Table:
                    return u == typeof(LuaTable) || u == typeof(object);
                case LuaType.UserData:
                    object o = ToObject(L, idx);
                    return o != null && u.IsInstanceOfType(o);
                case LuaType.LightUserData:
                    return u == typeof(IntPtr) || u == typeof(object);
            }
            return false;
        }

        private int RefAt(Lua L, int idx)
        {
            L.PushCopy(idx);
            return L.Ref(LuaRegistry.Index);
        }

        /// <summary>The one LuaDelegate of the Lua function at idx (so a listener added from Lua can be removed again).</summary>
        private LuaDelegate DelegateFor(Lua L, int idx)
        {
            idx = L.AbsIndex(idx);
            L.RawGetInteger(LuaRegistry.Index, mDelegateTableRef);
            L.PushCopy(idx);
            L.RawGet(-2);
            if (L.IsInteger(-1))
            {
                int known = (int)L.ToInteger(-1);
                L.Pop(2);
                return mDelegates[known];
            }
            L.Pop(1);
            int reference = RefAt(L, idx);
            LuaDelegate d = new LuaDelegate(this, reference);
            mDelegates[reference] = d;
            L.PushCopy(idx);
            L.PushInteger(reference);
            L.RawSet(-3);
            L.Pop(1);
            return d;
        }

        #endregion

        #region type registration (the Lua_* bindings' reg)

        private void PushHelper(Lua L, string name)
        {
            L.RawGetInteger(LuaRegistry.Index, mHelperRef);
            L.GetField(-1, name);
            L.Remove(-2);
        }

        internal void NewClass(Lua L, string name)
        {
            PushHelper(L, "newClass");
            L.PushString(name);
            Call(L, 1, 1);
        }

        internal void AddMethod(Lua L, string name, LuaCSFunction f)
        {
            int cls = L.GetTop();
            PushHelper(L, "addMethod");
            L.PushCopy(cls);
            L.PushString(name);
            PushFunction(L, f);
            Call(L, 3, 0);
        }

        internal void AddProperty(Lua L, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            int cls = L.GetTop();
            PushHelper(L, "addProperty");
            L.PushCopy(cls);
            L.PushString(name);
            Push(L, get);
            Push(L, set);
            L.PushBoolean(instance);
            Call(L, 5, 0);
        }

        /// <summary>Turns the class record on top of the stack into the metatable of self and the global class table; pops it.</summary>
        internal void RegisterType(Lua L, LuaCSFunction ctor, Type self, Type parent)
        {
            int cls = L.GetTop();
            TypeEntry entry = new TypeEntry();
            entry.Parent = parent;

            PushHelper(L, "makeMeta");
            L.PushCopy(cls);
            Call(L, 1, 1);
            entry.MetaRef = L.Ref(LuaRegistry.Index);

            L.GetField(cls, "name");
            string name = L.ToString(-1, false);
            L.Pop(1);
            PushHelper(L, "setGlobal");
            L.PushString(name);
            PushHelper(L, "makeClassTable");
            L.PushCopy(cls);
            Push(L, ctor);
            Call(L, 2, 1);
            Call(L, 2, 0);

            L.PushCopy(cls);
            entry.ClassRef = L.Ref(LuaRegistry.Index);
            mTypes[self] = entry;
            mMetaCache.Clear();
            LinkParents(L);
        }

        // Each registered class looks up what it lacks in its nearest registered base class.
        private void LinkParents(Lua L)
        {
            foreach (KeyValuePair<Type, TypeEntry> item in mTypes)
            {
                TypeEntry parent = null;
                for (Type b = item.Value.Parent ?? item.Key.BaseType; b != null && parent == null; b = b.BaseType)
                {
                    mTypes.TryGetValue(b, out parent);
                }
                L.RawGetInteger(LuaRegistry.Index, item.Value.ClassRef);
                if (parent != null)
                {
                    L.RawGetInteger(LuaRegistry.Index, parent.ClassRef);
                }
                else
                {
                    L.PushNil();
                }
                L.SetField(-2, "parent");
                L.Pop(1);
            }
        }

        private int MetaRefFor(Type t)
        {
            lock (mMetaCache)
            {
                int reference;
                if (mMetaCache.TryGetValue(t, out reference))
                {
                    return reference;
                }
                reference = mReflectMetaRef;
                for (Type b = t; b != null; b = b.BaseType)
                {
                    TypeEntry entry;
                    if (mTypes.TryGetValue(b, out entry))
                    {
                        reference = entry.MetaRef;
                        break;
                    }
                }
                mMetaCache[t] = reference;
                return reference;
            }
        }

        #endregion

        #region callbacks of the bridge: members of C# objects reached by reflection

        private const BindingFlags MEMBER_FLAGS = BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy;

        private static int Fail(Lua L, Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            L.PushBoolean(false);
            L.PushString(e.Message);
            return 2;
        }

        private object SelfAt(Lua L)
        {
            object self = ToObject(L, 1);
            if (self == null)
            {
                throw new ArgumentException("C# object expected, got " + L.TypeName(L.Type(1)));
            }
            return self;
        }

        // (self, key) -> (1, value) | (2) for a method | (false, message)
        private int ReflectIndex(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            try
            {
                object self = SelfAt(L);
                IList list = self as IList;
                if (list != null && L.Type(2) == LuaType.Number)
                {
                    L.PushInteger(1);
                    Push(L, list[(int)L.ToNumber(2)]);
                    return 2;
                }
                string name = L.ToString(2, false);
                Type type = self.GetType();
                PropertyInfo property = type.GetProperty(name, MEMBER_FLAGS);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    L.PushInteger(1);
                    Push(L, property.GetValue(self, null));
                    return 2;
                }
                FieldInfo field = type.GetField(name, MEMBER_FLAGS);
                if (field != null)
                {
                    L.PushInteger(1);
                    Push(L, field.GetValue(self));
                    return 2;
                }
                foreach (MethodInfo method in type.GetMethods(MEMBER_FLAGS))
                {
                    if (method.Name == name)
                    {
                        L.PushInteger(2);
                        return 1;
                    }
                }
                throw new MissingMemberException(type.Name, name);
            }
            catch (Exception e)
            {
                return Fail(L, e);
            }
        }

        // (self, key, value) -> (true) | (false, message)
        private int ReflectNewIndex(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            try
            {
                object self = SelfAt(L);
                IList list = self as IList;
                if (list != null && L.Type(2) == LuaType.Number)
                {
                    Type element = self.GetType().IsArray ? self.GetType().GetElementType() : typeof(object);
                    list[(int)L.ToNumber(2)] = ToType(L, 3, element);
                    L.PushBoolean(true);
                    return 1;
                }
                string name = L.ToString(2, false);
                Type type = self.GetType();
                PropertyInfo property = type.GetProperty(name, MEMBER_FLAGS);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(self, ToType(L, 3, property.PropertyType), null);
                }
                else
                {
                    FieldInfo field = type.GetField(name, MEMBER_FLAGS);
                    if (field == null || field.IsInitOnly)
                    {
                        throw new MissingMemberException(type.Name, name);
                    }
                    field.SetValue(self, ToType(L, 3, field.FieldType));
                }
                L.PushBoolean(true);
                return 1;
            }
            catch (Exception e)
            {
                return Fail(L, e);
            }
        }

        // (self, name, args...) -> (true, result) | (false, message): the overload whose parameters take the arguments
        private int ReflectCall(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            try
            {
                object self = SelfAt(L);
                string name = L.ToString(2, false);
                int argc = L.GetTop() - 2;
                foreach (MethodInfo method in self.GetType().GetMethods(MEMBER_FLAGS))
                {
                    if (method.Name != name || method.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = method.GetParameters();
                    if (argc > ps.Length)
                    {
                        continue;
                    }
                    bool fits = true;
                    for (int i = 0; i < ps.Length && fits; i++)
                    {
                        fits = i < argc ? Matches(L, i + 3, ps[i].ParameterType) : ps[i].HasDefaultValue;
                    }
                    if (!fits)
                    {
                        continue;
                    }
                    object[] args = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++)
                    {
                        args[i] = i < argc ? ToType(L, i + 3, ps[i].ParameterType) : ps[i].DefaultValue;
                    }
                    object result = method.Invoke(self, args);
                    L.PushBoolean(true);
                    if (method.ReturnType == typeof(void))
                    {
                        return 1;
                    }
                    Push(L, result);
                    return 2;
                }
                throw new MissingMethodException(self.GetType().Name, name + " taking these " + argc + " arguments");
            }
            catch (Exception e)
            {
                return Fail(L, e);
            }
        }

        private int CollectObject(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            IntPtr block = L.ToUserData(1);
            if (block != IntPtr.Zero)
            {
                lock (mObjects)
                {
                    mObjects.Remove(Marshal.ReadInt32(block));
                }
            }
            return 0;
        }

        private int ObjectsEqual(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            object a = ToObject(L, 1);
            object b = ToObject(L, 2);
            L.PushBoolean(a != null && (ReferenceEquals(a, b) || a.Equals(b)));
            return 1;
        }

        private int ObjectToString(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            try
            {
                object o = ToObject(L, 1);
                L.PushString(o == null ? "nil" : o.ToString());
            }
            catch (Exception e)
            {
                L.PushString(e.Message);
            }
            return 1;
        }

        #endregion
    }
}
