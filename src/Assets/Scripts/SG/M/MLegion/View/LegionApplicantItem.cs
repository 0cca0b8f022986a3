/*
 * Fills one applicant row with localized button labels and the applicant's name, level and power.
 * It also attaches the row's view data to both buttons so a click can tell which applicant was
 * picked.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Event;
using FF.Event.Observable;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.Core.Common;
using Assets.Src.Core;

internal class LegionApplicantItem : MonoBehaviour
{
    public Text nameText;
    public Text levelText;
    public Text powerText;
    public Text rejectBtnText;
    public Text agreeBtnText;
    public UIEventCatcher rejectBtn;
    public UIEventCatcher agreeBtn;

    public void BindData(LegionApplicantItemViewData viewData)
    {
        this.rejectBtnText.text = (string)Local.Ins["LEGION_LEGIONAPPLICANTTVIEW_REJECT"];
        this.agreeBtnText.text = (string)Local.Ins["LEGION_LEGIONAPPLICANTTVIEW_AGREE"];
        nameText.BindText(viewData.Name);
        levelText.BindText(viewData.Level);
        powerText.BindText(viewData.Power);
        // Both buttons carry the same object. LegionView's AgreeBtn and RejectBtn handlers cast
        // catcher.Data back to this type to read the applicant's PlayerID.
        rejectBtn.Data = viewData;
        agreeBtn.Data = viewData;
    }
}
