/*
 * Fills a troop detail display from TroopDetailsViewData: five texts are bound, an optional cancel
 * button is shown or hidden, and a fresh copy of the formation panel template is cloned into the
 * container and bound to the formation data. Each BindData call adds one more clone to the
 * container.
 */
using Assets.Src.SG.M.MTroop.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 英雄具体信息
/// </summary>
internal class TroopDetailsPanel : MonoBehaviour
{
    [SerializeField]
    private Text powerText;

    [SerializeField]
    private Text soldierNumText;

    [SerializeField]
    private Text deadWeightText;

    [SerializeField]
    private Text stateText;
    
    [SerializeField]
    private Text remainTimeText;

    [SerializeField]
    private GameObject formPanel;

    [SerializeField]
    private GameObject formContainer;

    [SerializeField]
    private GameObject cancelBtn;

    [SerializeField]
    private Text cancelBtnText;

    public void BindData(TroopDetailsViewData vd)
    {
        powerText.BindText(vd.PowerText);
        soldierNumText.BindText(vd.SoldierNumText);
        deadWeightText.BindText(vd.DeadWeightText);
        stateText.BindText(vd.StateText);
        remainTimeText.BindText(vd.RemainTimeText);

        //对战中不显示取消按钮
        if (cancelBtn.IsNotNull())
        {
            // Visibility follows vd.ShowCancelBtn; the null check lets a prefab leave the button
            // unassigned.
            cancelBtn.BindActive(vd.ShowCancelBtn);
        }

        //线性控件
        var formPanelClone = formPanel.Clone().AddTo(formContainer,true);
        formPanelClone.GetComponent<FormPanel>().BindData(vd.FormVD);

        //都城城战取消按钮特殊
        if (cancelBtnText.IsNotNull())
        {
            // Whenever this field is assigned, the label is replaced by the localized
            // TROOP_CAPITAL_WAR_CANCEL string, whatever vd holds.
            cancelBtnText.text = CommonExtensions.GetLan("TROOP_CAPITAL_WAR_CANCEL");
        }
    }
}
