/*
 * Fills a serialized scroll list with one item grid per award entry and sets the reward button's
 * label from the given view data.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MPayPlan.View;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon;

internal class FirstPayPlanContainer:MonoBehaviour
{

	[SerializeField]
	ScrollViewPanel listPanel;
	[SerializeField]
	Text rewardBtnText;
	public void BindData(FirstPayPlanViewData vd)
	{
		// Each list object must carry an ItemGrid component, because the callback binds each
		// entry's data to it.
		listPanel.BindData<ItemGridViewData>(vd.AwardList.DataList, (obj, vd_p) =>
		{
			obj.GetComponent<ItemGrid>().BindData(vd_p);
		});
		rewardBtnText.BindText(vd.RewardBtnText);
	}
}
