/*
 * Makes FormPointFighterModel constructible from Lua and exposes Index, FighterAlias and Number as
 * read-only properties. Unlike the other form bindings, reg names no parent type when it builds
 * the metatable.
 */
using System;
using LuaInterface;
public class Lua_Assets_Src_SG_M_MForm_Domain_FormPointFighterModel : SLua.LuaObject {
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPointFighterModel o;
			o=new Assets.Src.SG.M.MForm.Domain.FormPointFighterModel();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Index(IntPtr l) {
		try {
			// A receiver of any other type fails the cast, and the exception comes back to Lua as
			// an error rather than as a crash.
			Assets.Src.SG.M.MForm.Domain.FormPointFighterModel self=(Assets.Src.SG.M.MForm.Domain.FormPointFighterModel)checkSelf(l);
			pushValue(l,true);
			// The enum arrives in Lua as its integer value.
			pushEnum(l,(int)self.Index);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_FighterAlias(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPointFighterModel self=(Assets.Src.SG.M.MForm.Domain.FormPointFighterModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.FighterAlias);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Number(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPointFighterModel self=(Assets.Src.SG.M.MForm.Domain.FormPointFighterModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Number);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MForm.Domain.FormPointFighterModel");
		// Each addMember gets a null setter, so assigning these fields from Lua has no binding.
		addMember(l,"Index",get_Index,null,true);
		addMember(l,"FighterAlias",get_FighterAlias,null,true);
		addMember(l,"Number",get_Number,null,true);
		createTypeMetatable(l,constructor,typeof(Assets.Src.SG.M.MForm.Domain.FormPointFighterModel));
	}
}
