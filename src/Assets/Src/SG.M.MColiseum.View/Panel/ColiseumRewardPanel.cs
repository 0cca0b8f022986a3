/*
 * Shows the rank rewards as nested lists. The outer scroll view has one ColiseumRankRewardItem per
 * rank bracket, and each item binds its own ListPanel of AwardGrid cells. The panel also shows the
 * description, the player's period rank and the claim button.
 */
using Assets.Src.SG.System.Visual;
using UnityEngine.UI;
using UnityEngine;
using Assets.Src.SG.M.MColiseum.View.Reward;
using Assets.Src.SG.M.MCommon.Grid;

class ColiseumRewardPanel : MonoBehaviour
{
    //排名奖励面板的组件

    public Text desc,periodRank;
    public Button gainBtn;
    public Text gainBtnText;
    public ScrollViewPanel scrollPanel;

    public void BindData(ColiseumRewardViewData vd)
    {
        desc.BindText(vd.Desc);
        periodRank.BindText(vd.PeriodRank);
        // The claim button can only be pressed while CanGain is true, and its label comes from a
        // fixed localization key.
        gainBtn.BindInteractable(vd.CanGain);
        gainBtnText.text = "COLISEUM_VIEW_GAIN_REWARD_BTN_TEXT".GetLan();
        scrollPanel.BindData<ColiseumRankRewardViewData>(vd.AwardList.DataList,
            (GameObject obj,ColiseumRankRewardViewData awardVD) => {
                obj.GetComponent<ColiseumRankRewardItem>().BindData(awardVD);
            });
    }
}

class ColiseumRankRewardItem : MonoBehaviour
{
    //排名奖励每一项组件

    public Text title;

    public ListPanel awardList;

    public void BindData(ColiseumRankRewardViewData vd)
    {
        title.BindText(vd.Title);
        // The inner list is rebuilt from this bracket's AwardList each time its row is bound.
        awardList.BindData<AwardGridViewData>(vd.AwardList.DataList,
            (GameObject obj, AwardGridViewData award) => {
                obj.GetComponent<AwardGrid>().BindData(award);
            });
    }
}
