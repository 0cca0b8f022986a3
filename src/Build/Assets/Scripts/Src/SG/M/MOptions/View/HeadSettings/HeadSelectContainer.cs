/*
 * Fills a scroll view from a list of head groups; the scroll view calls UpdateHeadGroup for each
 * group object, which hands binding to that object's HeadGroup component.
 */
using UnityEngine;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MOptions.View.HeadSettings;
using Assets.Src.SG.M.MOptions.View;
using Assets.Src.SG.System;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.SG.M.MCommon.ScrollView;
using DG.Tweening;

class HeadSelectContainer : MonoBehaviour
{
	public ScrollViewPanel scrollViewPanel;
	public void BindData(ListViewData<HeadGroupViewData> vd)
	{
		scrollViewPanel.BindData<HeadGroupViewData>(vd.DataList, UpdateHeadGroup);
	}

	void UpdateHeadGroup(GameObject obj, HeadGroupViewData vd)
	{
		obj.GetComponent<HeadGroup>().BindData(vd);
	}
}
