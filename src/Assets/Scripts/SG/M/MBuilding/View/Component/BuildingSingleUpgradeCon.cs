/*
 * Fills one building's upgrade panel from a BuildingSingleUpgradeVD: the icon, the name, cooldown,
 * detail and max-level texts, the labels, visibility and interactivity of the four action buttons,
 * the progress bar and a free-text label. BindData clones the actionResultPanel template under the
 * demand container and binds the action-result data to that copy. The whole view data object is
 * then attached to each button's visual element.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBuilding.View;

internal class BuildingSingleUpgradeCon: MonoBehaviour
{
    public Icon icon;
    public Text nameText;
    public Text cdText;
    public Text detailText;
    public Text maxLevelText;
    public GameObject demandRusltContainer;
    public GameObject actionResultPanel;
    public GameObject pBar;
    public GameObject timeIcon;
    public ProgressBarPanel pBarPanel;
    public Button upgradeBtn;
    public Button dismantleBtn;
    public Button speedUpBtn;
    public Button goldUpgradeBtn;
    public Text upgradeBtnText;
	public Text dismantleBtnText;
    public Text speedUpBtnText;
    public Text goldUpgradeBtnText;
    public Text freeText;

    public void BindData(BuildingSingleUpgradeVD vd)
    {
        icon.BindName(vd.BuildingIconName, true);
        nameText.BindText(vd.BuildingName);
        cdText.BindText(vd.CDInfo);
        timeIcon.BindActive(vd.IsShowCD);
        detailText.BindText(vd.DetailInfo);
        maxLevelText.BindText(vd.MaxLevelDesc);
        // A copy of the actionResultPanel template is placed under demandRusltContainer, and the
        // ActionResultPanel on that copy, not the template, receives the data.
        var ar = actionResultPanel.Clone().AddTo(demandRusltContainer, true).GetComponent<ActionResultPanel>();
        ar.BindData(vd.ActionResultVD);

        upgradeBtnText.BindText(vd.UpgradeBtnText);
        dismantleBtnText.BindText(vd.DismantleBtnText);
        speedUpBtnText.BindText(vd.SpeedUpBtnText);
        goldUpgradeBtnText.BindText(vd.GoldUpgradeBtnText);

        // Only the upgrade button's interactability depends on the data, so it can be visible but
        // not clickable.
        upgradeBtn.BindInteractable(vd.CanClickUpgrade);

        dismantleBtn.gameObject.BindActive(vd.IsShowDismantleBtn);
        upgradeBtn.gameObject.BindActive(vd.IsShowUpgradeBtn);
        goldUpgradeBtn.gameObject.BindActive(vd.IsShowGoldUpgradeBtn);
        // The speed-up button and the progress bar at pBar both follow IsUpgrading.
        speedUpBtn.gameObject.BindActive(vd.IsUpgrading);

        demandRusltContainer.BindActive(vd.IsShowDemand);
        pBar.BindActive(vd.IsUpgrading);
        pBarPanel.BindData(vd.PBarViewData);


        // This chained assignment gives all four buttons the same vd object.
        dismantleBtn.GetVisualElement().Data =goldUpgradeBtn.GetVisualElement().Data = 
        speedUpBtn.GetVisualElement().Data =upgradeBtn.GetVisualElement().Data = vd;
        
        freeText.BindText(vd.FreeText);
        freeText.gameObject.BindActive(vd.ShowFreeText);
    }
}
