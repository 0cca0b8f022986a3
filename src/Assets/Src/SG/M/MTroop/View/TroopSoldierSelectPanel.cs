/*
 * Binds the fighter selection panel: title, count text, slider and buttons. It also feeds the same
 * FighterList into two scroll lists that build their rows with different components. ShowSoldier
 * shows the soldier container and hides the general one, so only one list is visible.
 */
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

class TroopSoldierSelectPanel : MonoBehaviour
{
    [SerializeField] private ScrollViewPanel soldierPanel;
    [SerializeField] private ScrollViewPanel generalPanel;

    [SerializeField] private Text title;
    [SerializeField] private Text numText;
    [SerializeField] private HSliderPanel sliderPanel;
    [SerializeField] private Text outFormBtnText;
    [SerializeField] private Text sureBtnText;
    [SerializeField] private GameObject soldierSelectCon;
    [SerializeField] private GameObject generalSelectCon;
    public void BindData(TroopSoldierSelectVD vd)
    {
        this.title.BindText(vd.Title);
        this.soldierSelectCon.BindActive(vd.ShowSoldier);
        this.numText.BindText(vd.SelectNumDesc);
        //滚动列表
        this.soldierPanel.BindData(vd.FighterList.DataList, UpdateSoldier);

        this.sliderPanel.BindData(vd.SliderViewData);
        // The slider's CanvasGroup takes input only while HasSelectSoldier is true, so the count
        // cannot be dragged when nothing is selected.
        this.sliderPanel.GetComponent<CanvasGroup>().BindInteractable(vd.HasSelectSoldier);
        this.outFormBtnText.BindText(vd.OutFormBtnText);
        this.sureBtnText.BindText(vd.SureBtnText);

        this.generalSelectCon.BindUnActive(vd.ShowSoldier);

        this.generalPanel.BindData(vd.FighterList.DataList, UpdateGeneral);
    }

    void UpdateSoldier(GameObject obj, TroopFighterSelectItemVD vd)
    {
        obj.GetComponent<TroopSoldierSelectItem>().BindData(vd);
    }

    /// <summary>
    /// Rows of the general list must carry TroopGeneralSelectItem, while soldier rows carry
    /// TroopSoldierSelectItem.
    /// </summary>
    void UpdateGeneral(GameObject obj, TroopFighterSelectItemVD vd)
    {
        obj.GetComponent<TroopGeneralSelectItem>().BindData(vd);
    }
}
