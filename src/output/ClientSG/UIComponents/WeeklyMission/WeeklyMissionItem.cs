/*
 * Binds one weekly mission row: the icon, description, finish cost, star rating and button labels.
 * The actions shown depend on state, so the row moves from accept to finish to reward.
 */
using Assets.Src.SG.M.MMission.View;
using UnityEngine;
using UnityEngine.UI;

class WeeklyMissionItem : MonoBehaviour
{
    public Image icon;
    public Text descText;
    public Text progressDescText;
    public Text costText;
    
    public GameObject progressText;
    public GameObject costContainer;
    

    public Text acceptBtnText;
    public Text finishBtnText;
    public Text rewardBtnText;
    
    public Button acceptBtn;
    public Button finishBtn;
    public Button rewardBtn;
    public Button tipBtn;

    public StarListPanel starListPanel;

    

    public void BindData(WeeklyMissionItemViewData vd)
    {
        icon.BindSpriteName(vd.IconName);
        descText.BindText(vd.MissionDesc);
        costText.BindText(vd.FinishCost);

        acceptBtnText.BindText(vd.AcceptBtnText);
        finishBtnText.BindText(vd.FinishBtnText);
        rewardBtnText.BindText(vd.RewardBtnText);

        progressDescText.BindText(vd.MissionProgress);

        starListPanel.BindData(vd.StarListVd);

        // Accept shows while the mission is acceptable, finish and its cost show while it is
        // accepted, and reward shows once it is finished. The progress text follows its own flag
        // rather than IsAccepted.
        acceptBtn.gameObject.BindActive(vd.IsAcceptable);
        finishBtn.gameObject.BindActive(vd.IsAccepted);
        rewardBtn.gameObject.BindActive(vd.IsFinish);
        progressText.BindActive(vd.ShowProgressDesc);
        costContainer.BindActive(vd.IsAccepted);

        // All four buttons carry the same view data, so a click on any of them identifies this
        // row's mission.
        tipBtn.GetVisualElement().Data =
            finishBtn.GetVisualElement().Data =
            rewardBtn.GetVisualElement().Data =
            acceptBtn.GetVisualElement().Data = vd;
    }
}
