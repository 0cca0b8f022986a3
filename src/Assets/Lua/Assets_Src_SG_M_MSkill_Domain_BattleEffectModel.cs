/*
 * Binds BattleEffectModel to Lua through SLua as a read-only view. reg registers five properties,
 * each with a getter and no setter, plus a parameterless constructor. Each getter takes the
 * receiver with checkSelf, pushes true followed by the property value and returns 2. Any exception
 * goes back to Lua through error.
 */
using System;
using SLua;
public class Lua_Assets_Src_SG_M_MSkill_Domain_BattleEffectModel : LuaObject {
	static public void reg(IntPtr l) {
		getTypeTable(l,"Assets.Src.SG.M.MSkill.Domain.BattleEffectModel");
		addMember(l,"Name",get_Name,null,true);
		addMember(l,"Delay",get_Delay,null,true);
		addMember(l,"DelaySec",get_DelaySec,null,true);
		addMember(l,"TotalTimes",get_TotalTimes,null,true);
		addMember(l,"TargetTimes",get_TargetTimes,null,true);
		// No parent type is passed here, unlike the Player binding, so this call registers no
		// base-class link for the type.
		createTypeMetatable(l,constructor, typeof(Assets.Src.SG.M.MSkill.Domain.BattleEffectModel));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Assets.Src.SG.M.MSkill.Domain.BattleEffectModel o;
			// The constructor reads nothing from the stack, so any arguments Lua passes are not
			// used.
			o=new Assets.Src.SG.M.MSkill.Domain.BattleEffectModel();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Name(IntPtr l) {
		try {
			Assets.Src.SG.M.MSkill.Domain.BattleEffectModel self=(Assets.Src.SG.M.MSkill.Domain.BattleEffectModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Name);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Delay(IntPtr l) {
		try {
			Assets.Src.SG.M.MSkill.Domain.BattleEffectModel self=(Assets.Src.SG.M.MSkill.Domain.BattleEffectModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Delay);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DelaySec(IntPtr l) {
		try {
			Assets.Src.SG.M.MSkill.Domain.BattleEffectModel self=(Assets.Src.SG.M.MSkill.Domain.BattleEffectModel)checkSelf(l);
			pushValue(l,true);
			// DelaySec is bound as its own property next to Delay; each value is pushed exactly as
			// its C# getter returns it, with no conversion in this wrapper.
			pushValue(l,self.DelaySec);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TotalTimes(IntPtr l) {
		try {
			Assets.Src.SG.M.MSkill.Domain.BattleEffectModel self=(Assets.Src.SG.M.MSkill.Domain.BattleEffectModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TotalTimes);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TargetTimes(IntPtr l) {
		try {
			Assets.Src.SG.M.MSkill.Domain.BattleEffectModel self=(Assets.Src.SG.M.MSkill.Domain.BattleEffectModel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TargetTimes);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
}
