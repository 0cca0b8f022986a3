/*
 * Binds one main mission row: the icon, description, progress, an optional title heading and the
 * button labels. Goto shows for accepted missions and reward for finished ones.
 */
using Assets.Src.SG.M.MMission.View;
using UnityEngine;
using UnityEngine.UI;

class MainMissionItem : MonoBehaviour
{
    public Image icon;
    public Text descText;
    public Text progressText;
    public GameObject title;
    public Text titleText;

    public Button tipBtn;
    public Button gotoBtn;
    public Button rewardBtn;

    public Text gotoBtnText;
    public Text rewardBtnText;

    public void BindData(MainMissionItemViewData vd)
    {
        icon.BindSpriteName(vd.IconName);
        descText.BindText(vd.MissionDesc);
        progressText.BindText(vd.MissionProgress);

        title.BindActive(vd.IsShowTitle);
        titleText.BindText(vd.Title);

        gotoBtnText.BindText(vd.GotoBtnText);
        rewardBtnText.BindText(vd.RewardBtnText);

        gotoBtn.gameObject.BindActive(vd.IsAccepted);
        rewardBtn.gameObject.BindActive(vd.IsFinish);

        // The tip, goto and reward buttons all carry this row's view data, so any click can tell
        // which mission it belongs to. The tip button is never hidden here.
        tipBtn.GetVisualElement().Data = 
            gotoBtn.GetVisualElement().Data = 
            rewardBtn.GetVisualElement().Data = vd;
    }

}
