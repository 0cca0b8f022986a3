/*
 * Gives Lua scripts read access to an escort car model. Scripts can create an instance with the
 * parameterless constructor and read five properties, two of which are enums. Every getter uses
 * the same sequence: take the instance from stack slot 1, push true, then push the value,
 * returning 2 as the count. An exception pushes an error instead of those two values. Registration
 * happens in reg, which must run before scripts use the type.
 */
using System;
using UnityEngine;
using LuaInterface;
using SLua;
using Object = System.Object;
public class Lua_Assets_Src_SG_M_MEscort_Domain_EscortCarModel : LuaObject {
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortCarModel o;
			o=new Assets.Src.SG.M.MEscort.Domain.EscortCarModel();
			// The true pushed before the new object lets the Lua side tell success apart from the
			// error path below.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(System.Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Quality(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortCarModel self=(Assets.Src.SG.M.MEscort.Domain.EscortCarModel)checkSelf(l);
			pushValue(l,true);
			// Quality is pushed as an int, so Lua compares it against numbers rather than enum
			// names.
			pushEnum(l,(int)self.Quality);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_TopQuality(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortCarModel self=(Assets.Src.SG.M.MEscort.Domain.EscortCarModel)checkSelf(l);
			pushValue(l,true);
			// Unlike Quality, TopQuality goes through pushValue, so it reaches Lua with whatever
			// type its C# declaration has, not through the enum path.
			pushValue(l,self.TopQuality);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_MaxRobNum(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortCarModel self=(Assets.Src.SG.M.MEscort.Domain.EscortCarModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MaxRobNum);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_TimeDuration(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortCarModel self=(Assets.Src.SG.M.MEscort.Domain.EscortCarModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TimeDuration);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ItemType(System.IntPtr l) {
		try {
			Assets.Src.SG.M.MEscort.Domain.EscortCarModel self=(Assets.Src.SG.M.MEscort.Domain.EscortCarModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.ItemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Members are added between getTypeTable and createTypeMetatable. Calling them outside that
	/// pair would place them on the wrong table.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MEscort.Domain.EscortCarModel");
		// Every property here has a null setter, so from Lua they can be read but not assigned.
		addMember(l,"Quality",get_Quality,null,true);
		addMember(l,"TopQuality",get_TopQuality,null,true);
		addMember(l,"MaxRobNum",get_MaxRobNum,null,true);
		addMember(l,"TimeDuration",get_TimeDuration,null,true);
		addMember(l,"ItemType",get_ItemType,null,true);
		// The constructor is registered, so scripts can create an instance. BasicItemModel is
		// given as the base type, so its members are found for this type as well.
		createTypeMetatable(l,constructor, typeof(Assets.Src.SG.M.MEscort.Domain.EscortCarModel),typeof(Assets.Src.Core.Framework.Domain.BasicItemModel));
	}
}
