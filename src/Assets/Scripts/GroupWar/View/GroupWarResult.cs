/*
 * Fills the end-of-war summary: attacker and defender names, their counts and losses, the playback
 * and exit button labels, and which side's win icon shows.
 */
using Assets.Src.SG.M.MGroupWar.View;
using UnityEngine;
using UnityEngine.UI;

internal class GroupWarResultPanel : MonoBehaviour
{
    [SerializeField] private Text attackNameText;
    [SerializeField] private Text attackNumText;
    [SerializeField] private Text attackLostNumText;

    [SerializeField] private Text defendNameText;
    [SerializeField] private Text defendNumText;
    [SerializeField] private Text defendLoseNumText;

    [SerializeField] private Text playBackBtnText;
    [SerializeField] private Text exitBtnText;

    [SerializeField] private GameObject attackWinIcon;
    [SerializeField] private GameObject defendWinIcon;


    public void BindData(GroupWarResultViewData viewData)
    {
        // The attacker's name is a fixed localized string, while the defender's name comes from
        // viewData.
        attackNameText.text = "GROUP_WAR_RESULT_VIEW_ATTACK_INFO".GetLan();
        attackNumText.BindText(viewData.AttackerNum);
        attackLostNumText.BindText(viewData.AttackerLostNum);
        defendNameText.BindText(viewData.DefenderName);
        defendNumText.BindText(viewData.DefenderNum);
        defendLoseNumText.BindText(viewData.DefenderLostNum);
        playBackBtnText.text = "GROUP_WAR_RESULT_VIEW_PLAY_BACK_BTN_TEXT".GetLan();
        exitBtnText.text = "GROUP_WAR_RESULT_VIEW_EXIT_BTN_TEXT".GetLan();
        // Both win icons follow the single AttackerWin flag, the defender's through BindUnActive,
        // so they are never driven by separate values.
        attackWinIcon.BindActive(viewData.AttackerWin);
        defendWinIcon.BindUnActive(viewData.AttackerWin);
    }
}
