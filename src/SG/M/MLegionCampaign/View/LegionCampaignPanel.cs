/*
 * Binds the campaign panel: the scroll view gets one entry per chapter view data, each handed to
 * its LegCampChapterItem, plus the remaining-times text and a localized info line.
 */
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MLegionCampaign.View;

internal class LegionCampaignPanel : MonoBehaviour
{
	[SerializeField]
	private ScrollViewPanel scrollView;
	[SerializeField]
	private Text remainTimesText;
	[SerializeField]
	private Text infoText;
	public void BindData(LegionCampaignViewData viewData)
	{
		this.scrollView.BindData<LegCamChapterItemViewData>(viewData.LevelItemList.DataList, delegate(GameObject item, LegCamChapterItemViewData data)
		{
			item.GetComponent<LegCampChapterItem>().BindData(data);
		});
		this.remainTimesText.BindText(viewData.RemainTimesText);
		this.infoText.text = "LEGIONCAMPAIGN_LEGIONCAMPAIGNVIEW_INFO".GetLan();
	}
}
