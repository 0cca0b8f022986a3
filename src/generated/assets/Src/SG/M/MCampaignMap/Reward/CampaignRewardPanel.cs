/*
 * Binds the reward popup's view data onto its texts and the reward button's interactable state. It
 * also fills an award list in which each entry's AwardGrid is bound to one award's data.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MCommon.Grid;

internal class CampaignRewardPanel : MonoBehaviour
{
    public Text desc;
    public Text title;
    public Text markDesc;
    public Text btnText;
    public ListPanel awardList;
    public Button rewardBtn;    

    public void BindData(Assets.Src.SG.M.MCampaignMap.Reward.CampaignRewardViewData vd)
    {
        DataBindingExtensions.BindText(this.desc, vd.Desc);
        DataBindingExtensions.BindText(this.title, vd.Title);
        DataBindingExtensions.BindText(this.markDesc, vd.MarkDesc);
        DataBindingExtensions.BindText(this.btnText, vd.RewardBtnText);
        // The reward button is clickable only while CanGain is true, so an unclaimable reward
        // still shows but cannot be pressed.
        DataBindingExtensions.BindInteractable(this.rewardBtn, vd.CanGain);
        awardList.BindData<AwardGridViewData>(vd.AwardList.AwardList.DataList, (GameObject obj, AwardGridViewData award) =>
        {
            obj.GetComponent<AwardGrid>().BindData(award);
        });
    }
}
