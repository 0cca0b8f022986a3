// Stand-in for SLua's LuaVar, LuaFunction, LuaTable and LuaDelegate: C# handles on Lua values, held in the
// Lua registry until Dispose.
using System;
using KeraLua;

namespace SLua
{
    public class LuaVar : IDisposable
    {
        protected LuaState mState;
        protected int mRef;

        internal LuaVar(LuaState state, int reference)
        {
            mState = state;
            mRef = reference;
        }

        internal void push(Lua L)
        {
            L.RawGetInteger(LuaRegistry.Index, mRef);
        }

        public virtual void Dispose()
        {
            if (mRef != 0)
            {
                mState.Unref(mRef);
                mRef = 0;
            }
        }
    }

    public class LuaTable : LuaVar
    {
        internal LuaTable(LuaState state, int reference) : base(state, reference)
        {
        }
    }

    public class LuaFunction : LuaVar
    {
        internal LuaFunction(LuaState state, int reference) : base(state, reference)
        {
        }

        /// <summary>Calls the function with the arguments; returns nothing as null, one result as itself, more as object[].</summary>
        public object call(params object[] args)
        {
            if (mRef == 0)
            {
                throw new ObjectDisposedException("LuaFunction");
            }
            return mState.Call(this, args);
        }
    }

    /// <summary>A Lua function handed to C# as a delegate: d is the C# delegate made for it, kept for reuse.</summary>
    public class LuaDelegate : LuaFunction
    {
        public Delegate d;

        internal LuaDelegate(LuaState state, int reference) : base(state, reference)
        {
        }

        /// <summary>Calls the function with the nargs values on top of the stack, errorFunc being the handler's index; leaves the results.</summary>
        public void pcall(int nargs, int errorFunc)
        {
            Lua L = mState.Lua;
            push(L);
            L.Insert(-nargs - 1);
            if (L.PCall(nargs, -1, errorFunc) != LuaStatus.OK)
            {
                string msg = L.ToString(-1, false);
                L.Pop(1);
                throw new Exception(msg);
            }
        }

        // The delegate may still sit in a C# event after the Lua side let go of it.
        public override void Dispose()
        {
        }
    }
}
