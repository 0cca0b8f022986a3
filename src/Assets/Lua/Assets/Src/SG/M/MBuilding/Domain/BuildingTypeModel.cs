/*
 * Exposes a building type model to Lua scripts. Lua can construct it, call its two upgrade
 * calculations with a Building argument, and read eight properties. Each wrapper follows the same
 * pattern. It takes the instance from the Lua stack, calls the C# member, then pushes a success
 * flag followed by the result. Nothing is cached between calls. The reg method must run during Lua
 * setup, or none of these wrappers can be reached from scripts.
 */
using System;
using UnityEngine;
using LuaInterface;
using SLua;
using Object = System.Object;
/// <summary>
/// Holds only static callbacks and no state of its own, so every Lua call reaches the live C#
/// object passed in on the stack.
/// </summary>
public class Lua_Assets_Src_SG_M_MBuilding_Domain_BuildingTypeModel : LuaObject {
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel o;
			o=new Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel();
			// The leading true is the success flag that the Lua side checks before reading the
			// value pushed next. The return count of 2 covers both values, so adding or dropping a
			// push means this number must change too.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(System.Exception e) {
			// Turns any exception into an error reported to Lua, so the exception is never carried
			// across the native callback boundary.
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int CountUpgradeCD(System.IntPtr l) {
		try {
			// Slot 1 holds the receiver of a colon-style call, so the Building argument comes from
			// slot 2 rather than 1.
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			Assets.Src.SG.M.MBuilding.Domain.Building a1;
			// If slot 2 cannot be read as a Building, an exception is thrown and the catch below
			// reports it to Lua.
			checkType<Assets.Src.SG.M.MBuilding.Domain.Building>(l,2,out a1);
			// The result is pushed as it comes back, so its type and meaning are whatever
			// CountUpgradeCD computes.
			var ret=self.CountUpgradeCD(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int CountSyceeUpgradeCost(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			Assets.Src.SG.M.MBuilding.Domain.Building a1;
			checkType<Assets.Src.SG.M.MBuilding.Domain.Building>(l,2,out a1);
			var ret=self.CountSyceeUpgradeCost(a1);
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
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			pushValue(l,true);
			// The enum is cast to int, so Lua receives a plain number and compares it against
			// numeric values, not names.
			pushEnum(l,(int)self.ItemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Type(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.Type);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CanUpgrade(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CanUpgrade);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_MaxLevel(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MaxLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Dismantle(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Dismantle);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_BaseDesc(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.BaseDesc);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_DetailDesc(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.DetailDesc);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_DescCapacity(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel self=(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.DescCapacity);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// The order of calls matters here. getTypeTable opens the table under the full C# type name,
	/// each addMember fills it, and createTypeMetatable finishes it, so new members must be added
	/// between the first and last calls.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel");
		addMember(l,CountUpgradeCD);
		addMember(l,CountSyceeUpgradeCost);
		// The null setter makes the property read-only from Lua. The final true registers it as a
		// member of each instance rather than of the type.
		addMember(l,"ItemType",get_ItemType,null,true);
		addMember(l,"Type",get_Type,null,true);
		addMember(l,"CanUpgrade",get_CanUpgrade,null,true);
		addMember(l,"MaxLevel",get_MaxLevel,null,true);
		addMember(l,"Dismantle",get_Dismantle,null,true);
		addMember(l,"BaseDesc",get_BaseDesc,null,true);
		addMember(l,"DetailDesc",get_DetailDesc,null,true);
		addMember(l,"DescCapacity",get_DescCapacity,null,true);
		// Passing BasicItemModel as the base type links this table to that type's table, so
		// members registered there are also looked up for this type.
		createTypeMetatable(l,constructor, typeof(Assets.Src.SG.M.MBuilding.Domain.BuildingTypeModel),typeof(Assets.Src.Core.Framework.Domain.BasicItemModel));
	}
}
