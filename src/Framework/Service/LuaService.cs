/*
 * Holds one static Lua server for the process, creates and initialises it the first time the
 * service starts, and runs Lua source strings on its state. The DoFuncString overloads expect the
 * source to evaluate to a Lua function, call it with the given arguments, cast the result to T and
 * dispose the function handle. When initialisation calls back, the server starts the "LuaMain"
 * entry and a static flag records that it is ready.
 */
using System.Collections;
using System.Collections.Generic;

using Assets.Src.Core.Framework;

using FF.Event;
using FF.Worker;

using SLua;

namespace Assets.Src.SG.System {
internal class LuaService : Assets.Src.SG.M.MCommon.Base.BasicService {

	/// <summary>
	/// The constructor overwrites ins, so Ins refers to whichever instance was constructed last.
	/// </summary>
	private static LuaService ins;
	public static LuaService Ins { get{ return ins; } }

	/// <summary>
	/// Static, so it outlives any one service instance; Start creates it only when it is not
	/// already set.
	/// </summary>
	private static LuaSvr mLuaSvr;
	private static bool mLuaInitOK;

	public LuaService() {
		ins = this;
	}

    protected override IEnumerator<Yieldable> Start() {

		if( mLuaSvr.IsNull() ){
			mLuaSvr = new LuaSvr();
			mLuaSvr.init( null, luaInitComplete );
		}

		yield break;
    }

    protected override void Stop() {
    }

	public void DoString( string luaSrc ){
		// Calling this before Start has created mLuaSvr dereferences a null server.
		mLuaSvr.luaState.doString( luaSrc );
	}

	public T DoString<T>( string luaSrc ){
		return ( T )mLuaSvr.luaState.doString( luaSrc );
	}

	public T DoFuncString<T>( string luaSrc ) {
		// luaSrc must evaluate to a function: a different non-null result makes this cast throw,
		// and a null result fails at func.call.
		LuaFunction func = DoString<LuaFunction>( luaSrc );
		T r = ( T )func.call();
		func.Dispose();
		return r;
	}

	public T DoFuncString<T>( string luaSrc, object p1 ) {
		LuaFunction func = DoString<LuaFunction>( luaSrc );
		T r = ( T )func.call( p1 );
		func.Dispose();
		return r;
	}

	public T DoFuncString<T>( string luaSrc, object p1, object p2 ) {
		LuaFunction func = DoString<LuaFunction>( luaSrc );
		T r = ( T )func.call( p1, p2 );
		func.Dispose();
		return r;
	}

	public T DoFuncString<T>( string luaSrc, object p1, object p2, object p3 ) {
		LuaFunction func = DoString<LuaFunction>( luaSrc );
		T r = ( T )func.call( p1, p2, p3 );
		func.Dispose();
		return r;
	}

	/// <summary>
	/// The params overload forwards the whole ps array as the call's argument list.
	/// </summary>
	public T DoFuncString<T>( string luaSrc, params object[] ps ) {
		LuaFunction func = DoString<LuaFunction>( luaSrc );
		T r = ( T )func.call( ps );
		func.Dispose();
		return r;
	}

	void luaInitComplete() {
		mLuaSvr.start( "LuaMain" );
		// Set only after start returns.
		mLuaInitOK = true;
	}
}

}
