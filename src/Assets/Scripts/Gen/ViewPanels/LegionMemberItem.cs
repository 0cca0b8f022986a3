/*
 * Binds one row of a legion member list. It also hands the row's view data to its UIEventCatcher
 * under the element name "LegionMemberItem", so click handling can tell which member was hit.
 */
using FF.Unity;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionMemberItem：军团成员列表中的一行（成员、贡献、活跃、战斗福利分配列表共用）
/// </summary>
class LegionMemberItem : MonoBehaviour
{
    public Text rankText;
    public Text nameText;
    public Text jobText;
    public Text levelText;
    public Text extraText;
    public UIEventCatcher allocationBtn;

    public void BindData(LegionMemberItemViewData viewData) {
        rankText.BindText(viewData.Rank);
        nameText.BindText(viewData.Name);
        jobText.BindText(viewData.Job);
        levelText.BindText(viewData.Level);
        extraText.BindText(viewData.Extra);
        UIEventCatcher catcher = GetComponent<UIEventCatcher>();
        catcher.ElementName = "LegionMemberItem";
        catcher.Data = viewData;
        // The allocation button may be unassigned, so it is checked before its data is set.
        if (allocationBtn.IsNotNull())
        {
            allocationBtn.Data = viewData;
        }
    }
}
