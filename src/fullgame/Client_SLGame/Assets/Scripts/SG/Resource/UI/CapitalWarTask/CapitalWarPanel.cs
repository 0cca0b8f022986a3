using Assets.Src.SG.M.MCapitalWar.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds the stage text and the city list; each spawned row must carry a CapitalInfoItem.
/// </summary>
class CapitalWarPanel : MonoBehaviour
{
    [SerializeField]
    private Text currStageText;
    [SerializeField]
    private ScrollViewPanel cityItemPanel;
    public void BindData(CapitalWarViewData viewData)
    {
        currStageText.BindText(viewData.CurrStageText);
        cityItemPanel.BindData(viewData.CapitalItems.DataList, (go, data) =>
        {
            go.GetComponent<CapitalInfoItem>().BindData(data);
        });
    }
}
