/*
 * Binds FormPoint, which is built from a FormPointModel, for Lua: scripts can create one from a
 * model and read its fields. Each getter casts the receiver, pushes true and then the value, and
 * returns 2; failures go through error instead. reg installs the six getters and the constructor,
 * naming BasicItem<FormPointModel> as the parent type.
 */
using System;
using LuaInterface;
public class Lua_Assets_Src_SG_M_MForm_Domain_FormPoint : SLua.LuaObject {
	/// <summary>
	/// This attribute lets native Lua code call the static method on ahead-of-time compiled builds.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPoint o;
			Assets.Src.SG.M.MForm.Domain.FormPointModel a1;
			// checkType reads the model from stack slot 2, not slot 1; a value of another type
			// there raises an exception, which the catch turns into a Lua error.
			checkType(l,2,out a1);
			o=new Assets.Src.SG.M.MForm.Domain.FormPoint(a1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Inner(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPoint self=(Assets.Src.SG.M.MForm.Domain.FormPoint)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Inner);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_ID(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPoint self=(Assets.Src.SG.M.MForm.Domain.FormPoint)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Index(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPoint self=(Assets.Src.SG.M.MForm.Domain.FormPoint)checkSelf(l);
			pushValue(l,true);
			// Index is an enum sent as its integer value, while ID, Opened and the two positions
			// go through pushValue unchanged.
			pushEnum(l,(int)self.Index);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Opened(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPoint self=(Assets.Src.SG.M.MForm.Domain.FormPoint)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Opened);
			return 2;
		}
		catch(Exception e) {
			// Catching inside each callback keeps a C# exception from crossing into the native Lua
			// caller.
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_AtkPos(IntPtr l) {
		try {
			Assets.Src.SG.M.MForm.Domain.FormPoint self=(Assets.Src.SG.M.MForm.Domain.FormPoint)checkSelf(l);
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
			Assets.Src.SG.M.MForm.Domain.FormPoint self=(Assets.Src.SG.M.MForm.Domain.FormPoint)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.DefPos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MForm.Domain.FormPoint");
		addMember(l,"Inner",get_Inner,null,true);
		addMember(l,"ID",get_ID,null,true);
		addMember(l,"Index",get_Index,null,true);
		addMember(l,"Opened",get_Opened,null,true);
		addMember(l,"AtkPos",get_AtkPos,null,true);
		addMember(l,"DefPos",get_DefPos,null,true);
		createTypeMetatable(l,constructor,typeof(Assets.Src.SG.M.MForm.Domain.FormPoint),typeof(Assets.Src.Core.Framework.Domain.BasicItem<Assets.Src.SG.M.MForm.Domain.FormPointModel>));
	}
}
