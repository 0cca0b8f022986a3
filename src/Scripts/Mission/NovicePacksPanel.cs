/*
 * Unity component for the novice pack pop-up. BindData connects the title, description and button
 * text to the view data and fills the award list, calling UpdateAward once per entry.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MNovicePacks.View;
using Assets.Src.SG.M.MCommon.Grid;

class NovicePacksPanel : MonoBehaviour {

    [SerializeField]
    private Text title;

    [SerializeField]
    private Text desc;

    [SerializeField]
    private Text rewardBtnText;

    [SerializeField]
    private ListPanel awardList;

    public void BindData(NovicePacksViewData vd)
    {
        title.BindText(vd.Title);

        desc.BindText(vd.Desc);

        rewardBtnText.BindText(vd.RewardBtnText);

        awardList.BindData(vd.AwardList.DataList, UpdateAward);
    }

    /// <summary>
    /// Each list object must carry an AwardGrid component; otherwise GetComponent returns null and
    /// the binding throws.
    /// </summary>
    void UpdateAward(GameObject obj, AwardGridViewData vd)
    {
        obj.GetComponent<AwardGrid>().BindData(vd);
    }
}
