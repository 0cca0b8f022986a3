/*
 * Binds the mark list and the four filter toggles of the marks section to a MarkViewData, with
 * each list row bound by MarkInfoItem.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Event.Observable;
using Assets.Src.SG.M.MFriend.View.Mark;

class MarkPanel : MonoBehaviour {
	[SerializeField] private ListPanel markInfoList;

	[SerializeField] private Toggle allFilterBtn;
	[SerializeField] private Toggle enemyFilterBtn;
	[SerializeField] private Toggle friendFilterBtn;
	[SerializeField] private Toggle mineFilterBtn;

	public void BindData(MarkViewData vd){
		// Each row object gets its MarkInfoItem bound to the matching MarkInfoViewData from the
		// list.
		markInfoList.BindData(
				vd.MarkInfoList.DataList,
				(GameObject obj, MarkInfoViewData markInfoVD) =>{
					obj.GetComponent<MarkInfoItem>().BindData(markInfoVD);
				});

		// The filter toggles follow the view data's selected filter flags.
		allFilterBtn.BindIsOn(vd.IsSelectAllFilterType,false);
		enemyFilterBtn.BindIsOn(vd.IsSelectEnemyFilterType,false);
		friendFilterBtn.BindIsOn(vd.IsSelectFriendFilterType,false);
		mineFilterBtn.BindIsOn(vd.IsSelectMineFilterType,false);
	}
}
