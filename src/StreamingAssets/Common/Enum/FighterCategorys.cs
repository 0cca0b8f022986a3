/*
 * Gives localized fighter category names. The static constructor maps five categories to
 * localization keys, and GetShowName looks the key up in Local.Ins.
 */
using Assets.Src.SG.Server.Enum;

using System.Collections.Generic;


static class FighterCategorys {
	
	private static Dictionary<FighterCategory, string> categoryNameMap;
	
	public static string GetShowName (this FighterCategory category) {
		// A category missing from the map throws KeyNotFoundException from the dictionary indexer.
		return (string)Assets.Src.Core.Common.Local.Ins[categoryNameMap[category]];
	}
		
	static FighterCategorys () {
		var dictMap = new Dictionary<FighterCategory, string>();
		dictMap.Add (FighterCategory.PAVISE, "FIGHTERCATEGORY_PAVISE");
		dictMap.Add (FighterCategory.LANCER, "FIGHTERCATEGORY_LANCER");
		dictMap.Add (FighterCategory.CAVALRY, "FIGHTERCATEGORY_CAVALRY");
		dictMap.Add (FighterCategory.ARCHER, "FIGHTERCATEGORY_ARCHER");
		dictMap.Add (FighterCategory.GENERAL, "FIGHTERCATEGORY_GENERAL");
		
		categoryNameMap = dictMap;
	}
	
}
