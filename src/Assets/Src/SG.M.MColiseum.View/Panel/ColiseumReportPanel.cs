/*
 * Shows one battle report by cloning the shared report template at the bottom of the panel and
 * passing it the whole view data, then sets the share panel's visibility and the button states.
 */
using Assets.Src.SG.M.MColiseum.View.Report;
using UnityEngine;
using UnityEngine.UI;

class ColiseumReportPanel : MonoBehaviour
{ 
    public GameObject reportPanel,sendToChatPanel;
    [SerializeField]
    private Button deleteBtn,sendToChatBtn;

    public void BindData(ColiseumReportViewData vd)
    {
        reportPanel.Clone().AddTo(gameObject).ToBottom().GetComponent<ReportPanel>().BindData(vd);
        sendToChatPanel.BindActive(vd.ShowSendToChatPanel);
        deleteBtn.BindInteractable(vd.CanDelete);
        // Both buttons follow the same CanDelete flag.
        sendToChatBtn.BindInteractable(vd.CanDelete);
    }
}
