/*
 * Maps each legion tech contribution type to its LocalAction. The static constructor fills six
 * entries once, and GetAction reads them.
 */
using System.Collections.Generic;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework.Domain;

static class TechContributeTypes {
	
	private static Dictionary<TechContributeType, LocalAction> actionMap;
	
	public static LocalAction GetAction (this TechContributeType type) {
		// Throws KeyNotFoundException for a contribution type without an entry.
		return actionMap[type];
	}
	
	static TechContributeTypes () {
		var dmap = new Dictionary<TechContributeType, LocalAction>();
		
		dmap.Add(TechContributeType.SYCEE, LocalAction.LEGION_TECH_CONTRIBUE_SYCEE);
		dmap.Add(TechContributeType.GOLD, LocalAction.LEGION_TECH_CONTRIBUE_GOLD);
		dmap.Add(TechContributeType.IRON, LocalAction.LEGION_TECH_CONTRIBUE_IRON);
		dmap.Add(TechContributeType.WOOD, LocalAction.LEGION_TECH_CONTRIBUE_WOOD);
		dmap.Add(TechContributeType.FOOD, LocalAction.LEGION_TECH_CONTRIBUE_FOOD);
		dmap.Add(TechContributeType.SILVER, LocalAction.LEGION_TECH_CONTRIBUE_SILVER);
		
		actionMap = dmap;
	}
	
}
