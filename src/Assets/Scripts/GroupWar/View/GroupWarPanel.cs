/*
 * Fills the group war screen from one GroupWarViewData in a single BindData call. It sets the
 * attack, defend and round texts and draws the next attackers and defenders as ItemGrid cells. It
 * then hands the battle data to the battle panel, draws the records as GroupWarRecordItem rows,
 * and binds the result panel.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MGroupWar.View;
using UnityEngine;
using UnityEngine.UI;

internal class GroupWarPanel : MonoBehaviour
{
    [SerializeField] private Text attackText;
    [SerializeField] private Text defendText;
    [SerializeField] private Text roundText;

    [SerializeField] private ListPanel nextAttMembers;
    [SerializeField] private ListPanel nextDefMembers;

    [SerializeField] private GroupWarBattlePanel battlePanel;
    [SerializeField] private ScrollViewPanel recordPanel;

    [SerializeField] private GroupWarResultPanel resultPanel;

    public void BindData(GroupWarViewData viewData)
    {
        attackText.BindText(viewData.AttackText);
        defendText.BindText(viewData.DefendText);
        roundText.BindText(viewData.RoundText);
        nextAttMembers.BindData(viewData.NextAttMembers.DataList,
            (item, data) => { item.GetComponent<ItemGrid>().BindData(data); });
        nextDefMembers.BindData(viewData.NextDefMembers.DataList,
            (item, data) => { item.GetComponent<ItemGrid>().BindData(data); });

        battlePanel.BindData(viewData.battle);
        recordPanel.BindData(viewData.Records.DataList,
            (item, data) => { item.GetComponent<GroupWarRecordItem>().BindData(data); });

        resultPanel.BindData(viewData.Result);
        // The result panel is bound on every call, but its visibility follows viewData.End, so its
        // data is already in place when it appears.
        resultPanel.gameObject.BindActive(viewData.End);
    }
}
