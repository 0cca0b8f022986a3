/*
 * Binds one selectable head entry: an optional title, the head icon's name and local position, a
 * selection marker and the canvas group's alpha; the view data is also attached to the click
 * catcher.
 */
using Assets.Src.Core.Framework;
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG.System;

using FF.Event;
using FF.IOC.Injection;
using Assets.Src.SG.M.MOptions.View.HeadSettings;
using Assets.Src.SG.System.Visual;

class HeadItem : MonoBehaviour {
	public GameObject title;
	public  Text titleText;
	public UIEventCatcher headItemCatcher;
	public Icon head;
	public GameObject selectImg;
	public CanvasGroup cg;

	public void BindData(HeadItemViewData vd)
	{
		title.BindActive(vd.IsShowTitle);
		titleText.BindText(vd.Title);
		head.BindName(vd.HeadName, true);
		head.gameObject.BindPosition(vd.HeadPos, Space.Self);
		headItemCatcher.Data = vd;
		selectImg.BindActive(vd.IsSelected);
		cg.BindAlpha(vd.Alpha);
	}
}
