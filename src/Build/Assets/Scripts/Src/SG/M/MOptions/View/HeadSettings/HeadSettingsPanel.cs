/*
 * Binds the head settings screen: two labels, a cloned tab bar given the tab data, tab page
 * visibility, and the containers of the two pages.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;
using Assets.Src.SG.M.MOptions.View.HeadSettings;
using Assets.Src.SG.M.MOptions.View;
using Assets.Src.Core.Framework;

class HeadSettingsPanel: MonoBehaviour 
{
	public GameObject tabbar;
	public List<GameObject> tabContent;
	public Text sureBtnText;
	public Text previewHeadDescText;

	public void BindData(HeadSettingsViewData vd)
	{
		sureBtnText.BindText(vd.SureBtnText);
		previewHeadDescText.BindText(vd.PreviewHeadDescText);
		
		// Each call clones the tabbar template, adds the copy to this object and moves it to the
		// top.
		TabbarPanel tabbarComponent = tabbar.Clone().AddTo(gameObject, true).ToTop().GetComponent<TabbarPanel>().SetClonePos();
		tabbarComponent.BindData(vd.Tabbar);

		tabContent.BindAllActive(vd.ContentVisible);
		// Page order is fixed: index 0 must hold a HeadSelectContainer and index 1 a
		// HeadPendantSelectContainer, so the list needs at least two entries.
		tabContent[0].GetComponent<HeadSelectContainer>().BindData(vd.HeadSelectGroup);
		tabContent[1].GetComponent<HeadPendantSelectContainer>().BindData(vd.HeadPendantSelect);
	}
}
