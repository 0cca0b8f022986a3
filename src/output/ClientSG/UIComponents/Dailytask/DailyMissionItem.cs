/*
 * Binds one daily mission row to its view data: the icon, texts and button labels. Its accepted
 * and finished flags decide which progress text and action buttons are visible.
 */
using Assets.Src.SG.M.MMission.View;
using UnityEngine;
using UnityEngine.UI;

class DailyMissionItem : MonoBehaviour
{
    public Image icon;
    public Text descText;
    public Text dailyDescText;
    public GameObject progressText;
    public Text progressDescText;

    public Button dailyGotoBtn;
    public Button tipBtn;
    public Button rewardBtn;
    public Text dailyGotoBtnText;
    public Text rewardBtnText;

    public Text lockDescText;


    public void BindData(DailyMissionItemViewData vd)
    {
        icon.BindSpriteName(vd.IconName);
        descText.BindText(vd.MissionDesc);
        dailyDescText.BindText(vd.DailyDesc);
        progressDescText.BindText(vd.MissionProgress);
        lockDescText.gameObject.BindActive(vd.IsUnlock);
        lockDescText.BindText(vd.LockDesc);
        dailyGotoBtnText.BindText(vd.GotoBtnText);
        rewardBtnText.BindText(vd.RewardBtnText);

        // Accepted missions show the progress text and the goto and tip buttons, and finished ones
        // show the reward button, so both groups are visible when both flags are set.
        progressText.BindActive(vd.IsAccepted);
        dailyGotoBtn.gameObject.BindActive(vd.IsAccepted);
        tipBtn.gameObject.BindActive(vd.IsAccepted);

        rewardBtn.gameObject.BindActive(vd.IsFinish);

        // All three buttons carry the same view data object, so a click on any of them identifies
        // this row's mission.
        tipBtn.GetVisualElement().Data = rewardBtn.GetVisualElement().Data = dailyGotoBtn.GetVisualElement().Data = vd;
    }


}
