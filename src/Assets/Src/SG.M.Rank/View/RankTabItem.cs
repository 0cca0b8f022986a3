/*
 * Binds a rank tab's name and its selected and unselected images to a RankTabViewData, and stores
 * the data on the visual element so clicks can look it up.
 */
using Assets.Src.SG.M.MRank.View;
using UnityEngine.UI;
using UnityEngine;
using FF.Event.Observable;
using Assets.Src.SG.System.Visual;

class RankTabItem : MonoBehaviour
{
	[SerializeField]
	private Text nameText;
	[SerializeField]
	private Image select;
	[SerializeField]
	private Image unSelect;

	public void BindData(RankTabViewData vd) {
		gameObject.GetVisualElement().Data = vd;

		nameText.BindText(vd.Name);
		select.gameObject.BindActive(vd.Selected);
		unSelect.gameObject.BindActive(vd.UnSelected);
	}
}
