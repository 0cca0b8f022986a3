/*
 * Lets Lua scripts create an escort gain model and read five of its properties. These cover
 * purchase cost, whether buying is allowed, a resident value, and the item type. Each getter reads
 * the instance from the first stack slot and returns two values, the success flag then the
 * property. A failure is handed to error so the exception is reported to Lua rather than thrown
 * through the native call. The reg method binds these getters and the constructor under the full
 * C# type name.
 */
using System;
using UnityEngine;
using LuaInterface;
using SLua;
using Object = System.Object;
public class Lua_Assets_Src_SG_M_MEscort_Domain_EscortGainModel : LuaObject {
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortGainModel o;
			o=new Assets.Src.SG.M.MEscort.Domain.EscortGainModel();
			// The success flag must come first, because Lua reads the pair in the order it was
			// pushed.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_BuyCostResType(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortGainModel self=(Assets.Src.SG.M.MEscort.Domain.EscortGainModel)checkSelf(l);
			pushValue(l,true);
			// BuyCostResType is an enum, so it is pushed as an int, and Lua code must test it
			// against numeric values.
			pushEnum(l,(int)self.BuyCostResType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_BuyCostNum(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortGainModel self=(Assets.Src.SG.M.MEscort.Domain.EscortGainModel)checkSelf(l);
			pushValue(l,true);
			// BuyCostNum is pushed through pushValue, not pushEnum, so it reaches Lua with the
			// type of its C# declaration.
			pushValue(l,self.BuyCostNum);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CanBuy(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortGainModel self=(Assets.Src.SG.M.MEscort.Domain.EscortGainModel)checkSelf(l);
			pushValue(l,true);
			// CanBuy only reports the stored value to Lua. Nothing here checks or changes whether
			// buying is allowed.
			pushValue(l,self.CanBuy);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Resident(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortGainModel self=(Assets.Src.SG.M.MEscort.Domain.EscortGainModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Resident);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ItemType(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortGainModel self=(Assets.Src.SG.M.MEscort.Domain.EscortGainModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.ItemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// The table is looked up by the full C# type name, which is the name Lua scripts use to
		// reach this type.
		getTypeTable(l,"Assets.Src.SG.M.MEscort.Domain.EscortGainModel");
		// Each property is registered with a null setter and as an instance member, so Lua can
		// read these values but not write them.
		addMember(l,"BuyCostResType",get_BuyCostResType,null,true);
		addMember(l,"BuyCostNum",get_BuyCostNum,null,true);
		addMember(l,"CanBuy",get_CanBuy,null,true);
		addMember(l,"Resident",get_Resident,null,true);
		addMember(l,"ItemType",get_ItemType,null,true);
		// createTypeMetatable must be the last call, after all members are added. Giving
		// BasicItemModel as the base type lets members registered for that type be found on this
		// one.
		createTypeMetatable(l,constructor, typeof(Assets.Src.SG.M.MEscort.Domain.EscortGainModel),typeof(Assets.Src.Core.Framework.Domain.BasicItemModel));
	}
}
