/*
 * Binds one technology row of the academe list, switching labels, the progress bar and buttons on
 * the row's state flags. It also stores the row's view data on each button.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MAcademe.View;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using UnityEngine.UI;

internal class AcademeTechnologyItemPanel : MonoBehaviour
{
    [SerializeField]
    private ItemGrid icon;
    [SerializeField]
    private Text freeText;
    public Text Name;
    public ProgressBarPanel progressBarPanel;
    public Text openDesc;
    public GameObject infoBtn;
    public Button upgradeBtn;
    public GameObject stopBtn;
    public GameObject quickBtn;

    public void BindData(AcademeTechnologyViewData vd)
    {
        icon.BindData(vd);
        Name.BindText(vd.Name);
        // The free label text is looked up by key on every bind; its visibility comes from
        // ShowFreeText.
        freeText.text = CommonExtensions.GetLan("VIP_CLEAR_CD_FREE"); 
        freeText.BindActive(vd.ShowFreeText);
        progressBarPanel.BindData(vd.ProBarVD);
        progressBarPanel.gameObject.BindActive(vd.IsShowProBar);
        openDesc.BindText(vd.Desc);
        // The description uses the same IsShowProBar flag as the progress bar, but through
        // BindUnActive.
        openDesc.gameObject.BindUnActive(vd.IsShowProBar);
        stopBtn.BindActive(vd.IsWaitingUpgrade);
        quickBtn.BindActive(vd.IsUpgrading);
        infoBtn.BindUnActive(vd.IsUpgrading);
        upgradeBtn.gameObject.BindUnActive(vd.IsUpgrading);
        // Whether the upgrade button is visible depends on IsUpgrading, while whether it is
        // clickable depends on CanUpgrade.
        upgradeBtn.BindInteractable(vd.CanUpgrade);
        // All four buttons carry the same row view data in their visual element's Data field.
        infoBtn.GetVisualElement().Data = vd;
        upgradeBtn.GetVisualElement().Data = vd;
        stopBtn.GetVisualElement().Data = vd;
        quickBtn.GetVisualElement().Data = vd;
    }
}
