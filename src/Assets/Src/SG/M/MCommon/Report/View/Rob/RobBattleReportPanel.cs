/*
 * Binds rob battle report data to its UI: a clone of reportPanel, added at the bottom, shows the
 * report, and the chat panel and each button follow a flag of the view data.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 掠夺战报的 UI: 战报内容(克隆 reportPanel)与删除、分享、写信、进攻、回放按钮
/// </summary>
internal class RobBattleReportPanel : MonoBehaviour
{
    public GameObject reportPanel;

    public GameObject sendToChatPanel;

    public Button deleteBtn;

    public Button sendChatBtn;

    public Button writeMailBtn;

    public Button attackBtn;

    public Button playBtn;

    public void BindData(Assets.Src.SG.M.MCommon.Report.ReportViewData vd)
    {
        reportPanel.Clone().AddTo(gameObject).ToBottom().GetComponent<ReportPanel>().BindData(vd);
        sendToChatPanel.BindActive(vd.ShowSendToChatPanel);
        deleteBtn.BindInteractable(vd.CanDelete);
        writeMailBtn.BindInteractable(vd.CanWriteMail);
        sendChatBtn.BindInteractable(vd.FromMail);
        attackBtn.BindInteractable(vd.CanAttack);
        // Play stays disabled while the battle report ID is blank, so a replay needs a report ID.
        playBtn.Bind(vd.BattleReportID, v =>
        {
            playBtn.interactable = v.Value.IsNotBlank();
        });
    }
}
