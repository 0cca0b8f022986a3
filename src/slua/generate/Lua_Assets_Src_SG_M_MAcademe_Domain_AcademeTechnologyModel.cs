using System;
using LuaInterface;
using SLua;
using Debug = UnityEngine.Debug;
using Assets.Src.SG.M.MAcademe.Domain;
[UnityEngine.Scripting.Preserve]
public class Lua_Assets_Src_SG_M_MAcademe_Domain_AcademeTechnologyModel : LuaObject {
	
	public Lua_Assets_Src_SG_M_MAcademe_Domain_AcademeTechnologyModel() {}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel o;
			o=new Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EffectDesc(IntPtr l) {
		try {
			Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel self=(Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.EffectDesc);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_OpenLevel(IntPtr l) {
		try {
			Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel self=(Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.OpenLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ItemType(IntPtr l) {
		try {
			Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel self=(Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel)checkSelf(l);
			pushValue(l,true);
			pushEnum(l,(int)self.ItemType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel");
		addMember(l,"EffectDesc",get_EffectDesc,null,true);
		addMember(l,"OpenLevel",get_OpenLevel,null,true);
		addMember(l,"ItemType",get_ItemType,null,true);
		createTypeMetatable(l,constructor, typeof(Assets.Src.SG.M.MAcademe.Domain.AcademeTechnologyModel),typeof(Assets.Src.SG.M.MCommon.Produce.Domain.UpgradeItemModel));
	}
}
