using Assets.Src.Core.Framework;
using UnityEngine;
using UnityEngine.UI;

using Im.M.MMail.View;
using Assets.Src.SG.M.MOptions.View.HeadSettings;
using Assets.Src.SG.m.MAvatar.Services.view;
using Assets.Src.SG.M.MTransfer.Service;
using Assets.Src.SG.M.MHead.View;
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
