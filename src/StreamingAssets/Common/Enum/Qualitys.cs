/*
 * Display helpers for item and fighter quality. The static constructor builds a fixed colour for
 * each Quality, and a fighter quality is converted to Quality before its colour is looked up.
 * Localized quality names are built on first request from two comma-separated localization lists.
 */
using Assets.Src.SG.Server.Enum;

using UnityEngine;

using System.Collections.Generic;


static class Qualitys
{	
	private static Dictionary<Quality, Color> colorMap;
	private static Dictionary<Quality, string> qualityNameMap;
	
	/// <summary>
	/// Scales 0–255 channel values to the 0–1 floats that Color expects, so 43 becomes about 0.169.
	/// </summary>
	private static Color CreateQualityColor (float r, float g, float b, float a) {
		return new Color (r / 255, g / 255, b / 255, a / 255);
	}
	
	public static Color GetColor (this Quality quality) {
		// Lookup throws for a Quality that is not in the map.
		return colorMap[quality];
	}
	
	public static Color GetColor (this FighterQuality fighterQuality) {
		return ChangeToQuality (fighterQuality).GetColor ();
	}
	
	public static Quality ChangeToQuality (this FighterQuality fighterQuality) {
		// A FighterQuality that matches none of the branches falls back to WHITE.
		Quality quality = Quality.WHITE;
		if (fighterQuality == FighterQuality.WHITE) {
			quality = Quality.WHITE;
		}
		else if (fighterQuality == FighterQuality.GREEN) {
			quality = Quality.GREEN;
		}
		else if (fighterQuality == FighterQuality.BLUE) {
			quality = Quality.BLUE;
		}
		else if (fighterQuality == FighterQuality.PURPLE) {
			quality = Quality.PURPLE;
		}
		else if (fighterQuality == FighterQuality.ORANGE) {
			quality = Quality.ORANGE;
		}
		else if (fighterQuality == FighterQuality.GOLD) {
			quality = Quality.GOLD;
		}
		return quality;
	}
	
	public static string GetQualityName (this Quality self) {
		// The name map is built while it is still blank. Names and types are paired by position,
		// so both lists need the same order and length.
		if(qualityNameMap.IsBlank()){
			qualityNameMap = new Dictionary<Quality, string> ();
			IList<string> nameList = CommonExtensions.GetLan ("COMMON_QUALITY_TYPE_NAME_LIST").SplitByChar (',');
			IList<Quality> typeList = CommonExtensions.GetLan ("COMMON_QUALITY_TYPE_LIST").SplitByChar (',').Stream ().Map (CommonExtensions.ToEnum<Quality>).ToList ();
			nameList.Stream ().ForEach (
				name => {
					// IndexOf returns the first match, so a repeated name reuses the first type's
					// position and Add then throws on the duplicate key.
					qualityNameMap.Add (typeList[nameList.IndexOf(name)], name);
				}
			);
		}
		
		// Qualities absent from the localized lists get an empty string.
		if(qualityNameMap.ContainsKey(self)){
			return qualityNameMap[self];	
		}
		
		return string.Empty;
	}

	
	static Qualitys () {
		
		var dictMap = new Dictionary<Quality, Color>();
	
		dictMap.Add (Quality.WHITE, CreateQualityColor (255, 255, 255, 255));
		dictMap.Add (Quality.GREEN, CreateQualityColor (0, 255, 0, 255));
		dictMap.Add (Quality.BLUE, CreateQualityColor (43, 141, 255, 255));
		dictMap.Add (Quality.PURPLE, CreateQualityColor (241, 4, 255, 255));
		dictMap.Add (Quality.ORANGE, CreateQualityColor (255, 135, 43, 255));
		dictMap.Add (Quality.GOLD, CreateQualityColor (255, 200, 0, 255));
		
		colorMap = dictMap;
	}		 
}
