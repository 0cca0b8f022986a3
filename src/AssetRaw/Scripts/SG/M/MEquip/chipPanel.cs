/*
 * ChipCheckdInfoPanel fills the pop-up shown when a chip is selected. It sets the title and the
 * captions of the compose, decompose and gain buttons from fixed localisation keys. It then binds
 * the chip grid, owned count and single description from the view data. Each of the three buttons
 * is shown or hidden through its own Show flag, so any mix of them can appear.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MIcon;

//芯片选中后弹出的界面
class ChipCheckdInfoPanel : MonoBehaviour 
{
	[SerializeField] private Text titleText;

	[SerializeField] private Text composeBtnText;
	[SerializeField] private Text decomposeBtnText;
	[SerializeField] private Text gainBtnText;

	[SerializeField] private AwardGrid chipGrid;
	[SerializeField] private Text numText;

	// 只有一条描述。
	[SerializeField] private Text descText;

	[SerializeField] private GameObject decomposeBtn;
	[SerializeField] private GameObject composeBtn;
	[SerializeField] private GameObject gainBtn;

	public void BindData(ChipCheckdInfoViewData viewData){
		titleText.text = (string)Local.Ins["EQUIP_CHIPCHECKEDVIEW_TITLE"];
		composeBtnText.text = (string)Local.Ins["EQUIP_CHIPCHECKEDVIEW_COMPOSE_BTN"];
		decomposeBtnText.text = (string)Local.Ins["EQUIP_CHIPCHECKEDVIEW_DECOMPOSE_BTN"];
		gainBtnText.text = (string)Local.Ins["EQUIP_CHIPCHECKEDVIEW_GAIN_BTN"];

		// The grid shows the chip itself, and numText shows the count held.
		chipGrid.BindData(viewData.Chip);
		numText.BindText(viewData.Num);
		descText.BindText(viewData.Desc);
		// Buttons are toggled by active state, not interactable, so a hidden action takes up no
		// room and cannot be clicked.
		composeBtn.BindActive(viewData.ShowComposeBtn);
		gainBtn.BindActive(viewData.ShowGainBtn);
		decomposeBtn.BindActive(viewData.ShowDecomposeBtn);
	}
}
