using Assets.Src.SG.M.MCapitalWar.View;
using Assets.Src.SG.System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the capital war info panel. The static labels are set once from localization, the name,
/// effect and occupy texts are bound to observables, and the rank list is rendered through the
/// scroll view. Each spawned rank item must carry a CapitalWarRankItem component. The next-page
/// container is shown or hidden by ShowNext.
/// </summary>
class CapitalWarInfoPanel : MonoBehaviour
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text effectText;
    [SerializeField]
    private Text occupyText;
    [SerializeField]
    private Text btn1Text;
    [SerializeField]
    private Text btn2Text;
    [SerializeField]
    private Text rankText;
    [SerializeField]
    private Text rankNameText;
    [SerializeField]
    private Text legionText;
    [SerializeField]
    private Text powerText;
    [SerializeField]
    private ScrollViewPanel scrollView;
    [SerializeField]
    private GameObject nextContainer;
    public void BindData(CapitalWarInfoViewData viewData)
    {
        // The labels are plain assignments, not bindings, so they keep the language that was
        // active when BindData ran.
        titleText.text = "CAPITAL_WAR_INFO_VIEW_TITLE".GetLan();
        nameText.BindText(viewData.NameText);
        effectText.BindText(viewData.EffectText);
        occupyText.BindText(viewData.OccupyText);
        btn1Text.text = "CAPITAL_WAR_INFO_VIEW_ATTACK".GetLan();
        btn2Text.text = "CAPITAL_WAR_INFO_VIEW_DEFEND".GetLan();
        rankText.text = "CAPITAL_WAR_INFO_VIEW_RANK".GetLan();
        rankNameText.text = "CAPITAL_WAR_INFO_VIEW_NAME".GetLan();
        legionText.text = "CAPITAL_WAR_INFO_VIEW_LEGION".GetLan();
        powerText.text = "CAPITAL_WAR_INFO_VIEW_POWER".GetLan();

        scrollView.BindData(viewData.RankItemList.DataList, (item, data) =>
        {
            item.GetComponent<CapitalWarRankItem>().BindData(data);
        });

        nextContainer.BindActive(viewData.ShowNext);
    }
}
