/*
 * Exposes FormPointModel to Lua: scripts can construct an empty one and read six properties, two
 * of them enums. The getters share one pattern: cast the receiver, push a success flag and the
 * value, and return a count of two; any exception becomes a Lua error. reg builds the metatable
 * with BasicItemModel as the parent, the same base type the FormModel binding uses.
 */
using System;
using LuaInterface;
public class Lua_Assets_Src_SG_M_MForm_Domain_FormPointModel : SLua.LuaObject {
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPointModel o;
			// The constructor reads no arguments, so every field starts at whatever the
			// parameterless constructor sets.
			o=new Assets.Src.SG.M.MForm.Domain.FormPointModel();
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
			Assets.Src.SG.M.MForm.Domain.FormPointModel self=(Assets.Src.SG.M.MForm.Domain.FormPointModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.ItemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Index(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPointModel self=(Assets.Src.SG.M.MForm.Domain.FormPointModel)checkSelf(l);
			pushValue(l,true);
			// Index is an enum sent as its integer value; IndexValue, in the next getter, is a
			// separate property pushed as it is and is not derived from Index here.
			pushEnum(l,(int)self.Index);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_IndexValue(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPointModel self=(Assets.Src.SG.M.MForm.Domain.FormPointModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IndexValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_OpenLevel(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPointModel self=(Assets.Src.SG.M.MForm.Domain.FormPointModel)checkSelf(l);
			pushValue(l,true);
			// OpenLevel is read straight from the model; this binding compares it against no
			// level.
			pushValue(l,self.OpenLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_AtkPos(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPointModel self=(Assets.Src.SG.M.MForm.Domain.FormPointModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AtkPos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_DefPos(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPointModel self=(Assets.Src.SG.M.MForm.Domain.FormPointModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.DefPos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MForm.Domain.FormPointModel");
		addMember(l,"ItemType",get_ItemType,null,true);
		addMember(l,"Index",get_Index,null,true);
		addMember(l,"IndexValue",get_IndexValue,null,true);
		addMember(l,"OpenLevel",get_OpenLevel,null,true);
		addMember(l,"AtkPos",get_AtkPos,null,true);
		addMember(l,"DefPos",get_DefPos,null,true);
		// Passing constructor here is what lets Lua call the type to create a FormPointModel;
		// passing null would leave it uncreatable, as FighterModel is.
		createTypeMetatable(l,constructor,typeof(Assets.Src.SG.M.MForm.Domain.FormPointModel),typeof(Assets.Src.Core.Framework.Domain.BasicItemModel));
	}
}
