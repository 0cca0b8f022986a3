/*
 * Shows one battle record's text and puts the whole record view data into the check button's Data,
 * for that button's event handling.
 */
using Assets.Src.SG.M.MGroupWar.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

internal class GroupWarRecordItem : MonoBehaviour
{
    [SerializeField] private Text infoText;

    [SerializeField] private UIEventCatcher checkBtn;

    public void BindData(GroupWarRecordItemViewData viewData)
    {
        infoText.BindText(viewData.InfoText);
        checkBtn.Data = viewData;
    }
}
