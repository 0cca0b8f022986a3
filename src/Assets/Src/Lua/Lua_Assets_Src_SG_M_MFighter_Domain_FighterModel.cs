/*
 * Exposes read-only properties of FighterModel objects to Lua scripts through SLua. Each getter
 * takes the C# object from the Lua stack, pushes a success flag and then the property value, and
 * returns how many values it pushed. reg binds the getters to their Lua names and builds the
 * type's metatable with BasicItemModel as the parent. No constructor is registered, so Lua can
 * only read fighters that C# hands to it.
 */
using System;
using LuaInterface;
public class Lua_Assets_Src_SG_M_MFighter_Domain_FighterModel : SLua.LuaObject {
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Type(IntPtr l) {
		try {
			// checkSelf yields the object behind the Lua receiver; if it is not a FighterModel,
			// the cast throws and the catch block turns the exception into a Lua error.
			Assets.Src.SG.M.MFighter.Domain.FighterModel self=(Assets.Src.SG.M.MFighter.Domain.FighterModel)checkSelf(l);
			pushValue(l,true);
			// pushEnum sends the enum's integer value, so a member whose underlying value is 2
			// reaches Lua as the number 2, not as its name.
			pushEnum(l,(int)self.Type);
			// Two results: the leading true signals success, and the property value follows it.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Category(IntPtr l) {
		try {
			Assets.Src.SG.M.MFighter.Domain.FighterModel self=(Assets.Src.SG.M.MFighter.Domain.FighterModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.Category);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Quality(IntPtr l) {
		try {
			Assets.Src.SG.M.MFighter.Domain.FighterModel self=(Assets.Src.SG.M.MFighter.Domain.FighterModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.Quality);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_AvatarName(IntPtr l) {
		try {
			Assets.Src.SG.M.MFighter.Domain.FighterModel self=(Assets.Src.SG.M.MFighter.Domain.FighterModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AvatarName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_AttackRangeType(IntPtr l) {
		try {
			Assets.Src.SG.M.MFighter.Domain.FighterModel self=(Assets.Src.SG.M.MFighter.Domain.FighterModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.AttackRangeType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_ReadyImgName(IntPtr l) {
		try {
			Assets.Src.SG.M.MFighter.Domain.FighterModel self=(Assets.Src.SG.M.MFighter.Domain.FighterModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ReadyImgName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MFighter.Domain.FighterModel");
		addMember(l,"Type",get_Type,null,true);
		addMember(l,"Category",get_Category,null,true);
		addMember(l,"Quality",get_Quality,null,true);
		addMember(l,"AvatarName",get_AvatarName,null,true);
		addMember(l,"AttackRangeType",get_AttackRangeType,null,true);
		addMember(l,"ReadyImgName",get_ReadyImgName,null,true);
		// The null constructor argument leaves Lua with no way to create a FighterModel.
		createTypeMetatable(l,null,typeof(Assets.Src.SG.M.MFighter.Domain.FighterModel),typeof(Assets.Src.Core.Framework.Domain.BasicItemModel));
	}
}
