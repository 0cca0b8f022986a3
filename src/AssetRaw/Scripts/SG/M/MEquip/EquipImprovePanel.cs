/*
 * Binds the equipment-improve panel. Tabbar state and tab-content visibility come from the view
 * data, and both improve containers, strengthen and upgrade-star, are bound every time, whichever
 * tab is showing.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.SG.M.MEquip.View;

class EquipImprovePanel : MonoBehaviour 
{
	[SerializeField] private TabbarPanel tabbar;
	[SerializeField] private List<GameObject> tabContent;

	[SerializeField] private StrengthenEquipContainer stren;
	[SerializeField] private UpgradeStarContainer upgradeStar;

	public void BindData(EquipImproveViewData viewData){
		// 1. 绑定Tabbar以及切换标签
		tabbar.BindData(viewData.Tabbar);
		// ContentVisible decides which entries of tabContent are active.
		tabContent.BindAllActive(viewData.ContentVisible);
		stren.BindData(viewData.StrenEquip);
		upgradeStar.BindData(viewData.UpgradeStar);
	}
}
