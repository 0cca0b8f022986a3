/*
 * Copies a MarkInfoViewData onto the mark-info panel. Each label, the sprite and the three
 * mark-type toggles are bound to their matching view-data field through the Bind helpers, so one
 * BindData call sets up the whole panel.
 */
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.View;
using UnityEngine;
using UnityEngine.UI;

class MarkInfoPanel : MonoBehaviour
{
	[SerializeField]
	Text Title;

	[SerializeField]
	SpriteText img;

	[SerializeField]
	Text placeInfo;

	[SerializeField]
	Text levelInfo;

	[SerializeField]
	Text selectTypeDesc;

	[SerializeField]
	Text backBtnText;

	[SerializeField]
	Text markBtnText;

	[SerializeField]
	Toggle mineMark;

	[SerializeField]
	Toggle enemyMark;

	[SerializeField]
	Toggle friendMark;

	public void BindData(MarkInfoViewData vd)
	{
		Title.BindText(vd.Title);
		img.BindData(vd.ImgName, true);
		placeInfo.BindText(vd.PlaceInfo);
		levelInfo.BindText(vd.LevelInfo);
		selectTypeDesc.BindText(vd.SelectTypeDesc);
		backBtnText.BindText(vd.BackBtnText);
		markBtnText.BindText(vd.MarkBtnText);
		// Each toggle's on state follows its own Select flag in the view data.
		mineMark.BindIsOn(vd.SelectMineMark, true);
		enemyMark.BindIsOn(vd.SelectEnemyMark, true);
		friendMark.BindIsOn(vd.SelectFriendMark, true);
	}
}
