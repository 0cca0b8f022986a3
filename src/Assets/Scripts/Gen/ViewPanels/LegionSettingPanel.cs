/*
 * Binds the legion settings form: two join-mode toggles, a level requirement and a power
 * requirement each with a toggle and an input, and the notice text. The labels come from localized
 * strings.
 */
using FF.Unity;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MLegion.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionSettingPanel：修改军团的加入方式、加入条件与公告
/// </summary>
class LegionSettingPanel : MonoBehaviour
{
    public Toggle autoJoin;
    public Text autoJoinText;
    public Toggle join;
    public Text joinText;
    public Toggle levelToggle;
    public InputField levelInput;
    public Toggle powerToggle;
    public InputField powerInput;
    public Text noticeText;
    public InputField noticeInput;

    public void BindData(LegionSettingViewData viewData) {
        // AutoJoin and NotAutoJoin are separate view values, one per toggle, and nothing in this
        // panel ties the two toggles together.
        autoJoin.BindIsOn(viewData.AutoJoin, true);
        autoJoinText.text = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_CREATE_TYPE_1"];
        join.BindIsOn(viewData.NotAutoJoin, true);
        joinText.text = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_CREATE_TYPE_2"];
        levelToggle.BindIsOn(viewData.LevelToggle, true);
        levelInput.BindText(viewData.LevelInput, true);
        powerToggle.BindIsOn(viewData.PowerToggle, true);
        powerInput.BindText(viewData.PowerInput, true);
        noticeText.text = (string)Local.Ins["LEGION_LEGIONVIEW_NOTICE"];
        noticeInput.BindText(viewData.NoticeInput, true);
    }
}
