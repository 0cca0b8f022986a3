/*
 * Escort mode panels that copy a prepared view-data object into UI widgets assigned in the
 * Inspector. Each panel exposes one BindData call. List-style panels pass a per-row callback to
 * ScrollViewPanel or ListPanel, which calls it with each row's GameObject and data item so the
 * row's own component binds itself. Fixed labels come from localization keys through GetLan, while
 * variable text comes from the view data. Apart from EscortHelperPanel, which attaches its data to
 * visual elements, the panels keep no state, so calling BindData again reapplies the whole screen.
 */
using FF.Event;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.ScrollView.Item;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MEscort.View.GainRecord;
using Assets.Src.SG.M.MEscort.View.Rob;
using Assets.Src.SG.M.MEscort.View.SelectCar;
using Assets.Src.SG.M.MEscort.View.SelectHelp;
using Assets.Src.SG.M.MEscort.View.SetHelp;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MFighter.Domain;
using DG.Tweening;
using FF.Worker;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Grid;

/// <summary>
/// Shows the gain record: a scrolling player list, the time left, a description, the award grid, a
/// resource cost and a buy button.
/// </summary>
internal class EscortGainRecordPanel : MonoBehaviour {
	[SerializeField] private ScrollViewPanel scrollPanel;
	[SerializeField] private Text leftTime;
	[SerializeField] private Text desc;
	[SerializeField] private ListPanel awardList;
	[SerializeField] private IconAndNum res;
	[SerializeField] private Button btn;
	[SerializeField] private Text btnText;

	public void BindData(EscortGainRecordViewData vd) {
		// Each row prefab must carry a ListItem component for this lookup to find one.
		scrollPanel.BindData(vd.PlayerList.DataList, (obj, recordVD) => {
			obj.GetComponent<ListItem>().BindData(recordVD);
		});
		leftTime.BindText(vd.LeftTime);
		desc.BindText(vd.DetailDesc);
		// Award data sits two levels down in the view data, and each award row is bound through
		// its AwardGrid component.
		awardList.BindData(vd.AwardList.AwardList.DataList, (obj, awardVD) => {
			obj.GetComponent<AwardGrid>().BindData(awardVD);
		});
		res.BindData(vd.Res);
		// The button stays visible but can only be clicked while CanBuy is true.
		btn.BindInteractable(vd.CanBuy);
		btnText.text = "COMMON_OPEN_BTN".GetLan();
	}
}
internal class EscortRobPanel : MonoBehaviour {
	[SerializeField] private Text targetTitle;
	[SerializeField] private Icon carIcon;
	[SerializeField] private Text targetDesc;
	[SerializeField] private Text btnText;
	[SerializeField] private Text resDesc;
	[SerializeField] private ReportFormPanel formPanel;

	public void BindData(EscortRobViewData vd) {
		targetTitle.BindText(vd.TargetTitle);
		carIcon.BindName(vd.IconName, true);
		targetDesc.BindText(vd.Desc);
		resDesc.BindText(vd.ResDesc);
		btnText.text = "ESCORT_ROB_BTN".GetLan();
		formPanel.BindData(vd.FormVD);
	}
}
/// <summary>
/// One car row in the selection list; the highlight image and the top-quality refresh button are
/// toggled per car.
/// </summary>
internal class EscortSelectCarItem : MonoBehaviour {
	[SerializeField] private Text tipText;
	[SerializeField] private Text descText;
	[SerializeField] private Icon car;
	[SerializeField] private Image selected;
	[SerializeField] private Button topQualityBtn;
	[SerializeField] private Text topQualityBtnText;
	public void BindData(EscortSelectCarItemViewData vd) {
		tipText.text = "ESCORT_SELECT_CAR_ITEM_TIP".GetLan();
		descText.BindText(vd.Desc);
		car.BindName(vd.IconName, true);
		selected.BindActive(vd.Selected);
		topQualityBtn.BindActive(vd.ShowTopQualityBtn);
		topQualityBtnText.text = "ESCORT_SELECT_CAR_REFRESH_TOP_QUALITY_BTN".GetLan();
	}
}
internal class EscortSelectCarPanel : MonoBehaviour {
	[SerializeField] private Text refreshBtnText;
	[SerializeField] private Text escortSelfBtnText;
	[SerializeField] private Text escortForHelpBtnText;
	[SerializeField] private Text costText;
	[SerializeField] private Text resText;
	[SerializeField] private ScrollViewPanel scrollPanel;
	public void BindData(EscortSelectCarViewData vd) {
		costText.BindText(vd.CostText);
		resText.BindText(vd.ResStr);
		refreshBtnText.text = "ESCORT_SELECT_CAR_REFRESH_BTN".GetLan();
		escortForHelpBtnText.text = "ESCORT_SELECT_CAR_ESCORT_FOR_HELP_BTN".GetLan();
		escortSelfBtnText.text = "ESCORT_SELECT_CAR_ESCORT_SELF_BTN".GetLan();
		// Each car row must carry an EscortSelectCarItem component, which binds that row's data.
		scrollPanel.BindData(vd.CarList.DataList, (obj, carVD) => {
			obj.GetComponent<EscortSelectCarItem>().BindData(carVD);
		});
	}
}
internal class EscortHelperPanel : MonoBehaviour {
	[SerializeField] private ItemGrid head;
	[SerializeField] private Button detailBtn;
	[SerializeField] private Text detailBtnText;
	[SerializeField] private Text Name;
	[SerializeField] private Text powerText;
	[SerializeField] private Image selected;
	public void BindData(EscortHelperViewData vd) {
		// The same view data is stored on both the row and its detail button, so reading Data from
		// either element yields this helper.
		gameObject.GetVisualElement().Data = vd;
		detailBtn.GetVisualElement().Data = vd;
		selected.BindActive(vd.Selected);
		head.BindData(vd.HeadIcon);
		Name.BindText(vd.Name);
		detailBtnText.text = "ESCORT_SELECT_DETAIL_BTN".GetLan();
		powerText.BindText(vd.PowerStr);
	}
}
internal class EscortSelectHelpPanel : MonoBehaviour {
	[SerializeField] private Text selectBtnText;
	[SerializeField] private Text descText;
	[SerializeField] private Text getMoreBtnText;
	[SerializeField] private ScrollViewPanel scrollPanel;
	public void BindData(EscortSelectHelpViewData vd) {
		selectBtnText.text = "ESCORT_SELECT_HELP_BTN".GetLan();
		descText.text = "ESCORT_SELECT_DETAIL_DESC".GetLan();
		getMoreBtnText.text = "COMMON_SHOW_MORE_BTN_TEXT".GetLan();
		// Each helper row is bound through its own EscortHelperPanel.
		scrollPanel.BindData(vd.HelperList.DataList, (obj, helperVD) => {
			obj.GetComponent<EscortHelperPanel>().BindData(helperVD);
		});

	}
}
internal class EscortSetHelpPanel : MonoBehaviour {
	[SerializeField] private Text title;
	[SerializeField] private Text selectText;
	[SerializeField] private Text descText;
	[SerializeField] private Button confirmBtn;
	[SerializeField] private Button cancelBtn;
	[SerializeField] private Text confirmBtnText;
	[SerializeField] private Text cancelBtnText;
	[SerializeField] private List<Image> selectList;

	public void BindData(EscortSetHelpViewData vd) {
		title.BindText(vd.Title);
		// Both buttons take their visibility from ShowSetHelp, and confirm can only be clicked
		// while CanSetHelp is also true.
		confirmBtn.BindActive(vd.ShowSetHelp);
		cancelBtn.BindUnActive(vd.ShowSetHelp);
		confirmBtn.BindInteractable(vd.CanSetHelp);
		confirmBtnText.text = "ESCORT_SET_HELP_CONFIRM_BTN".GetLan();
		cancelBtnText.text = "ESCORT_SET_HELP_CANCEL_BTN".GetLan();
		selectText.text = "ESCORT_SET_HELP_DESC".GetLan();
		descText.text = "ESCORT_SET_HELP_FINISHED_DESC".GetLan();
		// Each image is matched to the entry at its own position in vd.SelectList, found with
		// IndexOf. For example, with three images and SelectList [true, false, true], the first
		// and third images are shown. SelectList needs at least as many entries as there are
		// images.
		selectList.Stream().ForEach(i => i.BindActive(vd.SelectList[selectList.IndexOf(i)]));
	}
}
