/*
 * Binds the daily login panel to its view data: localized texts, the gain and close buttons driven
 * by CanGain, and one award row per list entry.
 */
using Assets.Src.SG.M.MDailyLogin.View;
using Assets.Src.SG.System;
using UnityEngine;
using UnityEngine.UI;

class DailyLoginPanel : MonoBehaviour
{
	[SerializeField]
	Text titleText;

	[SerializeField]
	ListPanel awardContainer;

	[SerializeField]
	GameObject gainBtn;
	[SerializeField]
	Text gainBtnText;
	[SerializeField]
	GameObject closeBtn;
	[SerializeField]
	Text closeBtnText;

	public void BindData(DailyLoginViewData viewData)
	{
		titleText.text = CommonExtensions.GetLan("DAILYLOGIN_TITLE");

		// The gain and close buttons show in turn, gain while a claim remains and close otherwise.
		gainBtn.BindActive(viewData.CanGain);
		gainBtnText.text = CommonExtensions.GetLan("DAILYLOGIN_GAIN_BTN");
		closeBtn.BindUnActive(viewData.CanGain);
		closeBtnText.text = CommonExtensions.GetLan("DAILYLOGIN_CLOSE_BTN");

		awardContainer.BindData<DailyLoginAwardItemViewData>(viewData.AwardList.DataList,
			(item, data) =>
			{
				item.GetComponent<DailyLoginAwardItem>().BindData(data);
			});
	}
}
