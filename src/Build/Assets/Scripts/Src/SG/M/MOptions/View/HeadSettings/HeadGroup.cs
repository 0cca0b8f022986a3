/*
 * Binds a group of head entries by passing the group's item list to the ListPanel on this same
 * object, which then binds each row through HeadItem.
 */
using Assets.Src.Core.Framework;
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG.M.MOptions.View.HeadSettings;
using DG.Tweening;

class HeadGroup : MonoBehaviour {
	public void  BindData (HeadGroupViewData vd)
	{
		ListPanel listPanel = gameObject.GetComponent<ListPanel>();
		listPanel.BindData<HeadItemViewData>(vd.HeadItemList.DataList, UpdateHead);
	}

	void UpdateHead(GameObject obj, HeadItemViewData vd)
	{ 
		obj.GetComponent<HeadItem>().BindData(vd);
	}
}
