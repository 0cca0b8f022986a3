/*
 * Drives one settings row: binds its description and two button labels, shows or hides the open
 * and close buttons and a divider line from view-data flags, and then attaches the row's view data
 * to both button catchers so that whatever handles their clicks can read which row was used.
 */
using Assets.Src.Core.Framework;
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;

using DG.Tweening;
using Assets.Src.SG.M.MOptions.View.GameSettings;

class GameSettingsItem : MonoBehaviour {
 
	public  Text descText;
	public  Text openBtnText;
	public  Text closeBtnText;
	public UIEventCatcher openBtnCatcher;
	public UIEventCatcher closeBtnCatcher;
	public GameObject line;

 
	public void  BindData (GameSettingsItemViewData vd)
	{
		descText.BindText(vd.DescText);
		openBtnText.BindText(vd.OpenBtnText);
		closeBtnText.BindText(vd.CloseBtnText);
		openBtnCatcher.gameObject.BindActive(vd.IsShowOpen);
		closeBtnCatcher.gameObject.BindActive(vd.IsShowClose);
		line.BindUnActive(vd.IsShowLine);
		openBtnCatcher.Data = vd;
		closeBtnCatcher.Data = vd;
	}
}
