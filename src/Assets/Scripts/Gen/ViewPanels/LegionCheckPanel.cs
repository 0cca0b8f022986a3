/*
 * Fills a read-only legion details card. Each row pairs a label looked up from the localization
 * table with a value bound to the view data. Two buttons show whether the player can apply or has
 * already applied. BindData does all of this in one pass and keeps no other state.
 */
using FF.Unity;
using Assets.Src.Core.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionCheckPanel
/// </summary>
class LegionCheckPanel : MonoBehaviour
{
    public Text titleText;
    public Text nameInfoText;
    public Text nameText;
    public Text chairManInfoText;
    public Text chairManText;
    public Text rankInfoText;
    public Text rankText;
    public Text levelInfoText;
    public Text levelText;
    public Text memberNumInfoText;
    public Text memberNumText;
    public Text typeInfoText;
    public Text typeText;
    public Text needInfoText;
    public Text needText;
    public Text noticeInfoText;
    public Text noticeText;
    public Text applyBtnText;
    public Button applyBtn;
    public Text appliedBtnText;
    public Button appliedBtn;
    public void BindData(Assets.Src.SG.M.MLegion.View.LegionCheckViewData viewData) {
        // Local.Ins is indexed by key and its result is cast to string; every label in this method
        // uses that pattern, while the values go through BindText.
        titleText.text = (string)Local.Ins["LEGION_INFO_TITLE"];
        nameInfoText.text = (string)Local.Ins["LEGION_INFO_NAME"];
        nameText.BindText(viewData.Name);
        chairManInfoText.text = (string)Local.Ins["LEGION_INFO_CHAIRMAN"];
        chairManText.BindText(viewData.ChairMan);
        rankInfoText.text = (string)Local.Ins["LEGION_INFO_RANK"];
        rankText.BindText(viewData.Rank);
        levelInfoText.text = (string)Local.Ins["LEGION_INFO_LEVEL"];
        levelText.BindText(viewData.Level);
        memberNumInfoText.text = (string)Local.Ins["LEGION_INFO_MEMBERNUM"];
        memberNumText.BindText(viewData.MemberNum);
        typeInfoText.text = (string)Local.Ins["LEGION_INFO_JOINTYPE"];
        typeText.BindText(viewData.AcceptType);
        needInfoText.text = (string)Local.Ins["LEGION_INFO_JOINNEED"];
        needText.BindText(viewData.JoinDemand);
        noticeInfoText.text = (string)Local.Ins["LEGION_INFO_NOTICE"];
        noticeText.BindText(viewData.Notice);
        applyBtnText.text = (string)Local.Ins["LEGION_INFO_APPLY_BTN"];
        // Apply and Applied are bound to two separate flags and toggle the whole button
        // GameObject, not its interactability; nothing here keeps them exclusive, so the view data
        // decides whether one or both appear.
        applyBtn.gameObject.BindActive(viewData.Apply);
        appliedBtnText.text = (string)Local.Ins["LEGION_INFO_APPLIED_BTN"];
        appliedBtn.gameObject.BindActive(viewData.Applied);
    }
}
