/*
 * Lets Lua construct NpcFighterModel objects and read their ItemType enum as an integer.
 */
using System;
using LuaInterface;
public class Lua_Assets_Src_SG_M_MNpc_Domain_NpcFighterModel : SLua.LuaObject {
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Assets.Src.SG.M.MNpc.Domain.NpcFighterModel o;
			o=new Assets.Src.SG.M.MNpc.Domain.NpcFighterModel();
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
			Assets.Src.SG.M.MNpc.Domain.NpcFighterModel self=(Assets.Src.SG.M.MNpc.Domain.NpcFighterModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.ItemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MNpc.Domain.NpcFighterModel");
		addMember(l,"ItemType",get_ItemType,null,true);
		// FighterModel is named as the parent type, so the fighter getters bound elsewhere, such
		// as Type and Quality, also serve NpcFighterModel objects; unlike FighterModel, this type
		// does get a Lua constructor.
		createTypeMetatable(l,constructor,typeof(Assets.Src.SG.M.MNpc.Domain.NpcFighterModel),typeof(Assets.Src.SG.M.MFighter.Domain.FighterModel));
	}
}
