/*
 * Fills one chapter entry of the legion campaign list from its view data: name, description,
 * pending counts, award icon and background sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MLegionCampaign.View;
using Assets.Src.SG.System.Visual;

internal class LegCampChapterItem : MonoBehaviour
{
	[SerializeField]
	private Text nameText;
	[SerializeField]
	private Text descText;
	[SerializeField]
	private Text undoLevelText;
	[SerializeField]
	private Text undoAwardText;
	[SerializeField]
	private GameObject awardIcon;
	public void BindData(LegCamChapterItemViewData viewData)
	{
		this.nameText.BindText(viewData.Name);
		this.descText.BindText(viewData.Desc);
		this.undoLevelText.BindText(viewData.UndoLevel);
		this.undoAwardText.BindText(viewData.UndoAward);
		this.awardIcon.BindActive(viewData.ShowAwardIcon);
		this.GetComponent<Image>().BindSpriteName(viewData.BgName, false);
		UIEventCatcher catcher = this.GetComponent<UIEventCatcher>();
		// The view data is stored on the catcher so the panel's click handler can read the
		// chapter's ItemID back from the clicked element.
		catcher.Data = viewData;
	}
}
