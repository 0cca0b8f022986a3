/*
 * Fills the legion member detail panel from LegionMemberCheckViewData. It binds texts for name,
 * position, rank, level, power, donation and online state, a gender icon, and the visibility of
 * each action button. The female icon uses BindUnActive on the same Male value that drives the
 * male icon.
 */
using FF.Unity;
using Assets.Src.SG.M.MLegion.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionMemberCheckPanel：查看军团成员及对其的操作
/// </summary>
class LegionMemberCheckPanel : MonoBehaviour
{
    public Text nameText;
    public Text positionText;
    public Text rankText;
    public Text levelText;
    public GameObject maleIcon;
    public GameObject femaleIcon;
    public Text powerText;
    public Text donateText;
    public Text onlineText;
    public GameObject friendBtn;
    public GameObject chatBtn;
    public GameObject upgradePositionBtn;
    public GameObject kickOutBtn;
    public GameObject transferBtn;
    public GameObject exitBtn;
    public Text exitBtnText;
    public GameObject arrangeBtn;

    public void BindData(LegionMemberCheckViewData viewData) {
        nameText.BindText(viewData.Name);
        positionText.BindText(viewData.Position);
        rankText.BindText(viewData.Rank);
        levelText.BindText(viewData.Level);
        maleIcon.BindActive(viewData.Male);
        femaleIcon.BindUnActive(viewData.Male);
        powerText.BindText(viewData.Power);
        donateText.BindText(viewData.Donate);
        onlineText.BindText(viewData.Online);
        // The friend button's visibility follows ShowMail, not a separate friend flag.
        friendBtn.BindActive(viewData.ShowMail);
        chatBtn.BindActive(viewData.ShowChat);
        upgradePositionBtn.BindActive(viewData.ShowUpgradePosition);
        kickOutBtn.BindActive(viewData.ShowKickOut);
        transferBtn.BindActive(viewData.ShowTransfer);
        exitBtn.BindActive(viewData.ShowExit);
        // The exit button's label is bound as well, so this one button can show different text
        // taken from ExitBtnInfo.
        exitBtnText.BindText(viewData.ExitBtnInfo);
        arrangeBtn.BindActive(viewData.ShowArrange);
    }
}
