/*
 * Helpers for demand types. Judge compares a current value with an expected one using the
 * comparison named by the enum name's suffix. Others format demand values, decide from a localized
 * list whether a demand can be bought, and build demand text through localized Lua scripts. The
 * can-buy set and the compiled Lua function are cached in static fields on first use.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;

using System.Collections.Generic;

using SLua;

public static class SGDemandTypes
{
	private static HashSet<string> canBuySet;
	private const string LUA_PNAME_TYPE = "type";
	private const string LUA_PNAME_NAME = "name";
	private const string LUA_PNAME_CURR_VALUE = "currValue";
	private const string LUA_PNAME_EXPECT_VALUE = "expectValue";

	private static LuaFunction getDemandWordFx;

	public static bool Judge (this SGDemandType self, long currValue, long expectValue) {
		string s = self.GetName();
		// The text after the last underscore names the CompareType, so BUILDING_LEVEL_GE is judged
		// with GE.
		var compareType = s.Substring(s.LastIndexOf("_") + 1).ToEnum<CompareType>();
		return  compareType.Compare(currValue, expectValue);
	}

	public static string GetDemandStr (this SGDemandType self, long value) {
		// Level-type demands are shown as levels; all others are formatted as resource amounts.
		if (self.IsIn(SGDemandType.BUILDING_LEVEL_GE, SGDemandType.BUILDING_LEVEL_LT, SGDemandType.VIP_LEVEL_GE, SGDemandType.EXPLOIT_LEVEL_GE)) {
			return value.FormatLevel();
		}
		return value.Format_resource();
	}

	public static bool CanBuy (this SGDemandType self) {
		if (canBuySet.IsNull()) {
			// Built once from a comma-separated localized list of demand type names.
			canBuySet = new HashSet<string>(((string)Local.Ins[SGActionResultLA.DEMAND_RESULT_CAN_BUY_LIST]).SplitByChar(','));
		}
		return canBuySet.Contains(self.GetName());
	}



	public static long CountWithTimes (this SGDemandType self, long value, int times) {
		if (self == SGDemandType.COST_DEMAND_GE) {
			// Only COST_DEMAND_GE scales with the repeat count, so a cost of 500 times 3 gives
			// 1500; other demands are thresholds and stay unchanged.
			return value * times;
		}
		return value;
	}

	public static long CountMaxValue (this SGDemandType self, long currValue, long expectValue) {
		if (self == SGDemandType.COST_DEMAND_GE) {
			// For cost demands the maximum repeat count is integer division, so 1700 over 500
			// gives 3, and an expectValue of zero throws DivideByZeroException. Other demands are
			// all or nothing: int.MaxValue when met, else 0.
			return currValue / expectValue;
		}
		if (currValue >= expectValue) {
			return int.MaxValue;
		}
		return 0;
	}

	public static string GetDemandWord (this SGDemandType self, DemandResult result)
	{
		if (getDemandWordFx.IsNull())
		{
			var src = (string)Local.Ins[SGActionResultLA.ACTION_RESULT_SHOW_WORD_DESC_LUA];
            // The Lua source is compiled once and the function is reused. It receives the type
            // name, model name, current value and total expected value.
            getDemandWordFx = LuaService.Ins.DoString<LuaFunction>(src);
		}
		string word = (string)getDemandWordFx.call(self.GetName(), result.Model.Name, result.CurrValue, result.TotalExpectValue);

		// The text is green when the demand is satisfied and red otherwise.
		if (result.Satisfied)
			return word.FormatGreen ();
		else
			return word.FormatRed ();
	}

	public static string GetNotSatisfyDemandDesc (this DemandResult result) {
		var body = CommonExtensions.GetLan(SGActionResultLA.ACTION_RESULT_DEMAND_PROMPT_DESC_LUA);
		var paraMap = new Dictionary<string, object>();
		paraMap.Add(LUA_PNAME_TYPE, result.DemandType.GetName());
		paraMap.Add(LUA_PNAME_NAME, result.Item.Name);
		paraMap.Add(LUA_PNAME_CURR_VALUE, result.CurrValue);
		paraMap.Add(LUA_PNAME_EXPECT_VALUE, result.ExpectValue);

		// Runs the localized Lua body with the named parameters type, name, currValue and
		// expectValue.
		return LuaUtils.RunFx<string>(body, paraMap);
	}




}
