using System;
using LuaInterface;
using SLua;
namespace SLua {
[UnityEngine.Scripting.Preserve]
public class LuaUnityEvent_int_string : LuaObject {
	
	public LuaUnityEvent_int_string() {}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddListener(IntPtr l) {
		try {
			UnityEngine.Events.UnityEvent<System.Int32,System.String> self=checkSelf<UnityEngine.Events.UnityEvent<System.Int32,System.String>>(l);
			UnityEngine.Events.UnityAction<System.Int32,System.String> a1;
			checkType(l,2,out a1);
			self.AddListener(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RemoveListener(IntPtr l) {
		try {
			UnityEngine.Events.UnityEvent<System.Int32,System.String> self=checkSelf<UnityEngine.Events.UnityEvent<System.Int32,System.String>>(l);
			UnityEngine.Events.UnityAction<System.Int32,System.String> a1;
			checkType(l,2,out a1);
			self.RemoveListener(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Invoke(IntPtr l) {
		try {
			UnityEngine.Events.UnityEvent<System.Int32,System.String> self=checkSelf<UnityEngine.Events.UnityEvent<System.Int32,System.String>>(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			self.Invoke(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,typeof(LuaUnityEvent_int_string).FullName);
		addMember(l,AddListener);
		addMember(l,RemoveListener);
		addMember(l,Invoke);
		createTypeMetatable(l,null, typeof(LuaUnityEvent_int_string),typeof(UnityEngine.Events.UnityEventBase));
	}
	static bool checkType(IntPtr l,int p,out UnityEngine.Events.UnityAction<System.Int32,System.String> ua) {
		LuaInterface.LuaDLL.luaL_checktype(l, p, LuaTypes.LUA_TFUNCTION);
		LuaDelegate ld; checkType(l,p,out ld);
		if(ld.d!=null) {
			ua= (UnityEngine.Events.UnityAction<System.Int32,System.String>)ld.d;
			return true;
		}
		var ld2 = LuaState.get(l).L;
		ua=(a1,a2)=>{
			int error=pushTry(ld2);
			pushValue(ld2,a1);
			pushValue(ld2,a2);
			ld.pcall(2,error);
			LuaDLL.lua_settop(ld2,error-1);
		};
		ld.d=ua;
		return true;
	}
}
}
