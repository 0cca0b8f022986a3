/*
 * Exposes SoldierModel to Lua through SLua, with a constructor and eighteen read-only property
 * getters. Each getter is a static callback that takes the Lua state pointer, does its work inside
 * a try block and puts its results on the Lua stack. reg ties them together: it builds the type
 * table, attaches each getter under its Lua-visible name, and then creates the metatable with
 * FighterModel as the parent type. Members not listed here therefore resolve through
 * FighterModel's table. Every callback follows one protocol: push true, then the value, and return
 * 2; an exception goes to error instead.
 */
using System;
using SLua;
using LuaInterface;

/// <summary>
/// Holds no state; every member is static and works only through the Lua state handed to it.
/// </summary>
public class Lua_Assets_Src_SG_M_MBarracks_Domain_SoldierModel : LuaObject {
	/// <summary>
	/// The attribute lets native Lua code call this static method as a LuaCSFunction in AOT builds
	/// such as IL2CPP, where native-to-managed callbacks must be marked ahead of time; each
	/// callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// Only the parameterless constructor is used and no stack arguments are read, so a Lua
			// call with or without arguments yields the same default instance.
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel o;
			o=new Assets.Src.SG.M.MBarracks.Domain.SoldierModel();
			// The leading true is the success flag that the Lua side reads first; the return count
			// of 2 covers the flag and the new object.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			// error turns the exception into a Lua-side failure result, so it is reported to the
			// script instead of propagating into the native caller.
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_ItemType(IntPtr l) {
		try {
			// checkSelf fetches the receiver of the Lua call; if it is not a SoldierModel, the
			// explicit cast throws InvalidCastException, which the catch below turns into a Lua
			// error.
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			// Enums go through pushEnum as their integer value, so Lua sees a number rather than a
			// member name; a member defined as 3 arrives in the script as 3.
			pushEnum(l,(int)self.ItemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_ProduceTime(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			// Plain values use pushValue, whose overload is chosen at compile time from the
			// property's static type, so changing the property's type changes what Lua receives.
			pushValue(l,self.ProduceTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_TransTime(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TransTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_MaxOutput(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MaxOutput);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Transformable(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Transformable);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_AttackRangeDesc(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AttackRangeDesc);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_SpecialityDesc(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.SpecialityDesc);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Type(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			// As with ItemType, the int cast hands Lua the underlying number of the enum value.
			pushEnum(l,(int)self.Type);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_AttackCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.AttackCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_MaxHPCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.MaxHPCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_HitCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.HitCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_AvoidCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.AvoidCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_CritCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.CritCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_DecritCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.DecritCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_StabCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.StabCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_ShieldCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.ShieldCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_CrackCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.CrackCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_ToughCapacityType(IntPtr l) {
		try {
			Assets.Src.SG.M.MBarracks.Domain.SoldierModel self=(Assets.Src.SG.M.MBarracks.Domain.SoldierModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.ToughCapacityType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Registration must happen in a Lua state before scripts there use SoldierModel, because the
	/// getters are reachable only through the tables built here.
	/// </summary>
	static public void reg(IntPtr l) {
		// Opens the type table that the addMember calls fill and that createTypeMetatable closes,
		// so any new member has to be added between these two calls.
		getTypeTable(l,"Assets.Src.SG.M.MBarracks.Domain.SoldierModel");
		// The null setter makes each property read-only from Lua, so assigning one from a script
		// has no binding behind it. The final true marks the member as per-instance, so scripts
		// read obj.ProduceTime on an object, not on the type.
		addMember(l,"ItemType",get_ItemType,null,true);
		addMember(l,"ProduceTime",get_ProduceTime,null,true);
		addMember(l,"TransTime",get_TransTime,null,true);
		addMember(l,"MaxOutput",get_MaxOutput,null,true);
		addMember(l,"Transformable",get_Transformable,null,true);
		addMember(l,"AttackRangeDesc",get_AttackRangeDesc,null,true);
		addMember(l,"SpecialityDesc",get_SpecialityDesc,null,true);
		addMember(l,"Type",get_Type,null,true);
		addMember(l,"AttackCapacityType",get_AttackCapacityType,null,true);
		addMember(l,"MaxHPCapacityType",get_MaxHPCapacityType,null,true);
		addMember(l,"HitCapacityType",get_HitCapacityType,null,true);
		addMember(l,"AvoidCapacityType",get_AvoidCapacityType,null,true);
		addMember(l,"CritCapacityType",get_CritCapacityType,null,true);
		addMember(l,"DecritCapacityType",get_DecritCapacityType,null,true);
		addMember(l,"StabCapacityType",get_StabCapacityType,null,true);
		addMember(l,"ShieldCapacityType",get_ShieldCapacityType,null,true);
		addMember(l,"CrackCapacityType",get_CrackCapacityType,null,true);
		addMember(l,"ToughCapacityType",get_ToughCapacityType,null,true);
		// Passing constructor makes the type callable from Lua to create instances. Naming
		// FighterModel as the parent means a lookup that misses SoldierModel's own members falls
		// through to the table built for FighterModel.
		createTypeMetatable(l,constructor, typeof(Assets.Src.SG.M.MBarracks.Domain.SoldierModel),typeof(Assets.Src.SG.M.MFighter.Domain.FighterModel));
	}
}
