/*
 * Builds a report screen. It clones the report panel prefab under this object, binds the clone to
 * the root view data, and ties the chat panel and the action buttons to that data's flags.
 */
using UnityEngine;
using UnityEngine.UI;

internal class DetectReportPanel : MonoBehaviour
{
    public GameObject reportPanel;

    public GameObject sendToChatPanel;

    public Button deleteBtn;

    public Button sendChatBtn;

    public Button writeMailBtn;

    public Button attackBtn;

    public void BindData(Assets.Src.SG.M.MCommon.Report.ReportViewData vd)
    {
        reportPanel.Clone().AddTo(gameObject).ToBottom().GetComponent<ReportPanel>().BindData(vd);
        sendToChatPanel.BindActive(vd.ShowSendToChatPanel);
        deleteBtn.BindInteractable(vd.CanDelete);
        writeMailBtn.BindInteractable(vd.CanWriteMail);
        // The send-to-chat button follows FromMail, not ShowSendToChatPanel.
        sendChatBtn.BindInteractable(vd.FromMail);
        attackBtn.BindInteractable(vd.CanAttack);
    }
}
