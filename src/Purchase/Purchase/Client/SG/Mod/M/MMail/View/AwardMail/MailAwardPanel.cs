/*
 * Binds the award-mail panel's texts and award list to MailAwardViewData. CanGain controls both
 * whether the gain tip is shown and whether the gain button is interactable. Each award list entry
 * gets its own AwardGrid.
 */
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MMail.View.AwardMail;
using FF.Event;
using Assets.Src.SG.M.MCommon.Grid;

class MailAwardPanel : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Text title;
    public UnityEngine.UI.Text content;
    public UnityEngine.UI.Text awardTitle;
    public UnityEngine.UI.Text gainTip;
    public UnityEngine.UI.Button gainBtn;
    public UnityEngine.UI.Text gainBtnText;
    public ListPanel awardList;

    public void BindData(MailAwardViewData vd)
    {
        title.BindText(vd.MailTitle);
        content.BindText(vd.Content);
        awardTitle.BindText(vd.AwardTitle);
        gainTip.BindText(vd.GainTip);
        gainTip.gameObject.BindActive(vd.CanGain);
        gainBtn.BindInteractable(vd.CanGain);
        gainBtnText.BindText(vd.GainBtnText);
        // Each spawned entry's AwardGrid is bound to one AwardGridViewData from the view data's
        // award list.
        awardList.BindData<AwardGridViewData>(vd.AwardList.DataList, (obj, awardVD) =>
        {
            obj.GetComponent<AwardGrid>().BindData(awardVD);
        });
    }
}
