/*
 * Binds the march setup texts and clones the formation panel template under this object, keeping
 * the clone so that point positions can be forwarded to it later.
 */
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 行军配将
/// </summary>
internal class TroopFormPanel : MonoBehaviour
{
    public Text targetText;
    public Text timeText;
    public Text soldierNumText;
    public Text deadWeightText;
    public Text powerText;
    public Text tipText;

    public GameObject formPanel;
    public Text unRepairText;

    private FormPanel mFormPanel;

    public void BindData(TroopFormViewData vd)
    {
        targetText.BindText(vd.TargetDesc);
        timeText.BindText(vd.TimeDesc);
        soldierNumText.BindText(vd.SoldierNumDesc);
        deadWeightText.BindText(vd.DeadWeightDesc);
        powerText.BindText(vd.PowerDesc);
        tipText.BindText(vd.TipDesc);
        unRepairText.BindText(vd.UnRepairDesc);
        // mFormPanel exists only after BindData, so calling AddPointPos first dereferences null.
        mFormPanel = formPanel.Clone().AddTo(gameObject, true).GetComponent<FormPanel>();
        mFormPanel.BindData(vd.Form);
    }

    public void AddPointPos(FormIndex index, Vector3 pos)
    {
        // Forwards the position of one formation slot to the cloned FormPanel.
        mFormPanel.AddPointPos(index,pos);
    }
}
