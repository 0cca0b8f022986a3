using System;
using LuaInterface;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_AbsClass : LuaObject {
	
	public Lua_AbsClass() {}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_x(IntPtr l) {
		try {
			AbsClass self=(AbsClass)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.x);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_x(IntPtr l) {
		try {
			AbsClass self=(AbsClass)checkSelf(l);
			Int32 v;
			checkType(l,2,out v);
			self.x=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"AbsClass");
		addMember(l,"x",get_x,set_x,true);
		createTypeMetatable(l,null, typeof(AbsClass));
	}
}
