/*
 * Fills the mission tip pop-up with the mission description, progress and award texts, plus a
 * scroll list of rewards. Each reward is bound through the MissionAwardItem component on its list
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MMission.View;

class MissionTipPanel : MonoBehaviour
{
    public Text missionDesc;
    public Text progressText;
    public Text awardText;
    public ScrollViewPanel listPanel;


    public void BindData(MissionTipViewData vd)
    {
        missionDesc.BindText(vd.MissionDesc);
        progressText.BindText(vd.ProgressDesc);
        awardText.BindText(vd.AwardDesc);


        listPanel.BindData(vd.AwardList.DataList, UpdateAward);
    }

    void UpdateAward(GameObject obj, MissionAwardItemViewData vd)
    {
        obj.GetComponent<MissionAwardItem>().BindData(vd);
    }


}
