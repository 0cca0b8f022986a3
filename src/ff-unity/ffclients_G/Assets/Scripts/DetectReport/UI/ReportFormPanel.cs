/*
 * Binds the formation section. Visibility and title follow the view data, and a form panel prefab
 * is cloned into the container and bound to the nested form data.
 */
using UnityEngine;
using Assets.Src.SG.M.MCommon.Report;
using UnityEngine.UI;

internal class ReportFormPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private GameObject formPanelGO;

    [SerializeField]
    private GameObject formPanelContainer;

    public void BindData(ReportFormViewData vd)
    {
        gameObject.BindActive(vd.Show);
        title.BindText(vd.Title);
        // A new panel is cloned into the container on every BindData call.
        FormPanel formPanel = formPanelGO.Clone().AddTo(formPanelContainer).GetComponent<FormPanel>();
        formPanel.BindData(vd.FormVD);
    }
}
