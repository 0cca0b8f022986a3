using Assets.Src.SG.M.MCapitalWar.View;
using Assets.Src.SG.System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds one rank row's rank, player name, legion name and power texts to its observable view data.
/// </summary>
class CapitalWarRankItem : MonoBehaviour
{
    [SerializeField]
    private Text rankText;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text legionNameText;
    [SerializeField]
    private Text powerText;
    public void BindData(CapitalWarRankItemViewData viewData)
    {
        rankText.BindText(viewData.Rank);
        nameText.BindText(viewData.Name);
        legionNameText.BindText(viewData.LegionName);
        powerText.BindText(viewData.Power);
    }
}
