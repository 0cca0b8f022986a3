/*
 * Binds one rank row's texts and its first, second and third place images to a RankItemViewData,
 * so they follow its observable values.
 */
using Assets.Src.SG.M.MRank.View;
using UnityEngine.UI;
using UnityEngine;
using Assets.Src.SG.System.Visual;

class RankItemPanel : MonoBehaviour
{
	[SerializeField]
	private Image firstRank;
	[SerializeField]
	private Image secondRank;
	[SerializeField]
	private Image thirdRank;
	public Text rank;
	public Text Name;
	public Text level;
	public Text typeText;

	public void BindData(RankItemViewData vd) {
		// Stores the view data on the visual element so a click handler can read it back with
		// GetData, as RankView does for rank items.
		gameObject.GetVisualElement().Data = vd;
		rank.BindText(vd.RankStr);
		rank.gameObject.BindActive(vd.ShowRankNum);
		Name.BindText(vd.Name);
		level.BindText(vd.Level);
		typeText.BindText(vd.RankTypeText);
		firstRank.gameObject.BindActive(vd.ShowFirstRank);
		secondRank.gameObject.BindActive(vd.ShowSecondRank);
		thirdRank.gameObject.BindActive(vd.ShowThirdRank);
	}
}
