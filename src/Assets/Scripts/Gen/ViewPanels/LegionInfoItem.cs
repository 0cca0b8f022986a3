/*
 * Binds one row of the legion list: five text cells plus click data on the row.
 */
using FF.Unity;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionInfoItem
/// </summary>
class LegionInfoItem : MonoBehaviour
{
    public Text rankText;
    public Text nameText;
    public Text levelText;
    public Text numText;
    public Text powerText;

    public void BindData(Assets.Src.SG.M.MLegion.View.LegionInfoItemViewData viewData) {
        rankText.BindText(viewData.Rank);
        nameText.BindText(viewData.Name);
        levelText.BindText(viewData.Level);
        numText.BindText(viewData.MemberNum);
        powerText.BindText(viewData.Power);
        // The UIEventCatcher on this row's GameObject gets a fixed element name and this row's
        // view data on every bind, so a reused row reports the legion it currently shows.
        UIEventCatcher catcher = GetComponent<UIEventCatcher>();
        catcher.ElementName = "LegionInfoItem";
        catcher.Data = viewData;
    }
}
