/*
 * Sets the two send-to-chat button labels from localized strings in Unity's Start, which runs once
 * for the component.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report;

internal class ReportSendChatPanel : MonoBehaviour
{
    public Text sendToLegionText;
    public Text sendToWorldText;

    void Start()
    {
        sendToLegionText.text = ("REPORT_SEND_TO_LEGION_BTN_TEXT").GetLan();
        sendToWorldText.text = ("REPORT_SEND_TO_WORLD_BTN_TEXT").GetLan();
    }
}
