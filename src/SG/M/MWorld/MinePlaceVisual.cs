/*
 * Draws a mine place on the map. On top of the base place binding, it keeps the level label, the
 * mine picture and its scale, and the collecting marker in step with a MinePlaceViewData.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.View;
using FF.Common;
using UnityEngine;
using UnityEngine.UI;

class MinePlaceVisual:PlaceVisual
{
	[SerializeField]
	private Text mineLevel;

	[SerializeField]
	private Image image;

	[SerializeField]
	private List<Sprite> sprites;

	[SerializeField]
	private GameObject collectingFlag; 

	public override PlaceType PlaceType
	{
		get
		{
			return PlaceType.MINE;
		}
	}

	public override void BindData(PlaceViewData vd)
	{
		base.BindData(vd);

		var minePlaceVD = (MinePlaceViewData)vd;

		mineLevel.Bind(minePlaceVD.LevelFormat, v =>
		               {
		               	UpdateLevelText(minePlaceVD);
		               });

		// The picture is the first serialized sprite whose asset name equals ImageName. With no
		// match the sprite is cleared, and size and scale are left as they were.
		var spriteOptional = sprites.Stream().Filter(i => i.name == minePlaceVD.ImageName.Value).GetFirst();

		if(spriteOptional.HasValue)
		{
			image.sprite = spriteOptional.Value;

			image.SetNativeSize();

			// Native size is set first so the uniform X/Y scale works from the sprite's own pixel
			// size.
			image.gameObject.SetScale(new Vector3((float)minePlaceVD.ImageScale, (float)minePlaceVD.ImageScale, 1));
		}
		else
		{
			image.sprite = null;
		}

		collectingFlag.BindActive(minePlaceVD.Collecting);
	}

	private void UpdateLevelText(MinePlaceViewData vd)
	{
		var homelandVDs = vd.Homelands;

		// Homeland nation names are joined with no separator and then the level text is appended.
		// For example, homelands A and B with level format Lv3 give ABLv3, and no homelands leaves
		// just the level.
		var nationStr = homelandVDs.Stream().Map(i => i.NationName_C).Reduce(string.Empty, (s1, s2) =>
		                                                                                     {
		                                                                                     	return s1 + s2;
		                                                                                     });
		
		mineLevel.text = nationStr +vd.LevelFormat.Value;
	}
}
