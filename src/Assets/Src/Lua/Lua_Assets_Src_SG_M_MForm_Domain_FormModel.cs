/*
 * Lets Lua create FormModel objects and read their ItemType and FormType enums as plain numbers
 * through SLua. reg binds the two getters and the constructor into a metatable whose parent type
 * is BasicItemModel.
 */
using System;
using LuaInterface;
public class Lua_Assets_Src_SG_M_MForm_Domain_FormModel : SLua.LuaObject {
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormModel o;
			// The constructor reads no Lua arguments; the new object is returned as the second
			// result, after the success flag.
			o=new Assets.Src.SG.M.MForm.Domain.FormModel();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_ItemType(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormModel self=(Assets.Src.SG.M.MForm.Domain.FormModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.ItemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_FormType(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormModel self=(Assets.Src.SG.M.MForm.Domain.FormModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.FormType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MForm.Domain.FormModel");
		// The null setter keeps ItemType read-only from Lua, and true registers it as an instance
		// member.
		addMember(l,"ItemType",get_ItemType,null,true);
		addMember(l,"FormType",get_FormType,null,true);
		createTypeMetatable(l,constructor,typeof(Assets.Src.SG.M.MForm.Domain.FormModel),typeof(Assets.Src.Core.Framework.Domain.BasicItemModel));
	}
}
