/*
 * Binds the troop-details prefab: the confirm caption follows the data's button text, and the
 * nested troop panel receives the troop detail data.
 */
using Assets.Src.SG.M.MTroop.View;
using Assets.Src.SG.M.MCommon.OtherForm;
using UnityEngine;
using UnityEngine.UI;

class OtherPlayerFormPanel : MonoBehaviour
{
    [SerializeField]
    private Text confirmBtnText;

    [SerializeField]
    private TroopDetailsPanel troopPanel;

    public void BindData(OtherPlayerFormViewData vd)
    {
        confirmBtnText.BindText(vd.BtnText);
        troopPanel.BindData(vd.TroopDetailVD);
    }
}
