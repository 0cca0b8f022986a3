/*
 * Fills the general chip panel: the general's portrait, nation icon and name, the chip progress
 * bar, the hunt item grid and the transfer grid with its count, plus fixed localized labels for
 * the title, hunt info and buttons.
 */
using Assets.Src.SG;
using Assets.Src.SG.M.MGeneral.View;
using UnityEngine;
using UnityEngine.UI;

class GeneralChipPanel : MonoBehaviour
{
    public Text titleText;
    public Image icon;
    public Image nationIcon;
    public Text nameText;

    public ProgressBarPanel chipNumBar;

    public GameObject huntItem;
    public ItemGrid huntGrid;
    public Text huntText;
    public Text huntBtnText;

    public ItemGrid transferGrid;
    public Text transferText;
    public Text transferDescText;
    public Text oneBtnText;
    public Text tenBtnText;


    
    public void BindData(GeneralChipViewData viewData)
    {
        this.icon.BindSpriteName(viewData.IconName);

        this.nationIcon.BindSpriteName(viewData.NationName);

        // These labels come from fixed language keys and do not depend on viewData.
        this.titleText.text = CommonExtensions.GetLan("GENERAL_GENERALCHIPVIEW_TITLE");
        this.huntText.text = CommonExtensions.GetLan("GENERAL_GENERALCHIPVIEW_HUNT_INFO");
        this.huntBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALCHIPVIEW_HUNT_BTN");
        this.transferDescText.text = CommonExtensions.GetLan("GENERAL_GENERALCHIPVIEW_TRANSFER_DESC");
        this.oneBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALCHIPVIEW_ONE_BTN");
        this.tenBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALCHIPVIEW_TEN_BTN");
        
        this.nameText.BindText(viewData.Name);
        this.chipNumBar.BindData(viewData.NumBar);
        this.transferText.BindText(viewData.MutiChipNum);
        this.huntGrid.BindData(viewData.HuntGrid);
        this.transferGrid.BindData(viewData.TransferGrid);
        // huntItem's visibility follows ShowGeneralBox, not a flag specific to hunting.
        this.huntItem.BindActive(viewData.ShowGeneralBox);
    }
}
