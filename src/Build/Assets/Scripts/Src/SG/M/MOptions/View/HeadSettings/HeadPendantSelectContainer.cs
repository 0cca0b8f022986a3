/*
 * Shows a head preview with an optional pendant icon placed at a local preview position, and fills
 * a scroll view with head groups, binding each created group object through its HeadGroup
 * component.
 */
using Assets.Src.Core.Framework;
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG.M.MOptions.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using DG.Tweening;
using Assets.Src.SG.M.MOptions.View.HeadSettings;

class HeadPendantSelectContainer : MonoBehaviour {
	[SerializeField]
	ScrollViewPanel scrollViewPanel;
	[SerializeField]
	Icon head;
	[SerializeField]
	Icon headPendant;
	public void BindData(HeadPendantSelectVD vd)
	{
		head.BindName(vd.HeadName, false);
		headPendant.BindName(vd.HeadPendant, true);
		headPendant.gameObject.BindActive(vd.ShowHeadPendant);
		headPendant.gameObject.BindPosition(vd.HeadPendantPreviewPos, Space.Self);
		// Each scroll item created for an entry is passed to UpdateHeadGroup, so the item prefab
		// must carry HeadGroup.
		scrollViewPanel.BindData<HeadGroupViewData>(vd.HeadSelectGroup.DataList, UpdateHeadGroup);
	}

	void UpdateHeadGroup(GameObject obj, HeadGroupViewData vd)
	{ 
		obj.GetComponent<HeadGroup>().BindData(vd);
	}
}
