/*
 * Makes an upgrade item model usable from Lua. Scripts can call GetProduceTime with an integer and
 * read three properties. Each wrapper pushes a success flag and then the value, and reports
 * exceptions back to Lua. No constructor is registered, so scripts only work with instances that
 * C# code hands to them.
 */
using System;
using UnityEngine;
using LuaInterface;
using SLua;
using Object = System.Object;
public class Lua_Assets_Src_SG_M_MCommon_Produce_Domain_UpgradeItemModel : LuaObject {
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int GetProduceTime(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel self=(Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel)checkSelf(l);
			System.Int32 a1;
			// An argument in slot 2 that is not convertible to Int32 raises an exception, which
			// the catch turns into a Lua error.
			checkType(l,2,out a1);
			var ret=self.GetProduceTime(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ItemType(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel self=(Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel)checkSelf(l);
			pushValue(l,true);
			// ItemType is sent to Lua as its integer value.
			pushEnum(l,(int)self.ItemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ProduceTime(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel self=(Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ProduceTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_MaxOutput(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel self=(Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MaxOutput);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel");
		addMember(l,GetProduceTime);
		addMember(l,"ItemType",get_ItemType,null,true);
		addMember(l,"ProduceTime",get_ProduceTime,null,true);
		addMember(l,"MaxOutput",get_MaxOutput,null,true);
		// Passing null instead of a constructor means Lua cannot create this type itself.
		// BasicItemModel is given as the base type, so its registered members also apply here.
		createTypeMetatable(l,null, typeof(Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel),typeof(Assets.Src.Core.Framework.Domain.BasicItemModel));
	}
}
