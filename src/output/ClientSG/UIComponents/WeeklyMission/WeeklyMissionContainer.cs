/*
 * Binds the weekly mission tab: a scroll list of missions, star progress, status texts, and
 * give-up and refresh buttons. The view data supplies whether those buttons are interactable and
 * what a refresh costs.
 */
using Assets.Src.SG.M.MMission.View;
using UnityEngine;
using UnityEngine.UI;

class WeeklyMissionContainer : MonoBehaviour
{
    public ScrollViewPanel scrollViewPanel;

    public Text hasFinishStarText;
    public Text acceptMissionText;
    public Text refreshMissionText;

    public StarListPanel starListPanel;

    public Text giveUpBtnText;
    public Text refreshBtnText;
    public Button giveUpBtn;
    public Button refreshBtn;
    public Text costText;

    public void BindData(WeeklyMissionContainerViewData vd)
    {
        scrollViewPanel.BindData(vd.WeeklyMissionList.DataList, UpdateItemData);

        hasFinishStarText.BindText(vd.MissionFinishStarDesc);
        acceptMissionText.BindText(vd.AcceptMissionDesc);
        refreshMissionText.BindText(vd.RefreshMissionDesc);

        starListPanel.BindData(vd.StarListVd);

        // These buttons stay visible and only stop being interactable when give-up or refresh is
        // not allowed, whereas row buttons are hidden instead.
        giveUpBtn.BindInteractable(vd.CanGiveUp);
        refreshBtn.BindInteractable(vd.CanRefresh);
        costText.BindText(vd.RefreshCost);

        giveUpBtnText.BindText(vd.GiveUpBtnText);
        refreshBtnText.BindText(vd.RefreshBtnText);

        // Both buttons carry the container's view data rather than a single mission's.
        giveUpBtn.GetVisualElement().Data = refreshBtn.GetVisualElement().Data = vd;
    }

    void UpdateItemData(GameObject obj, WeeklyMissionItemViewData vd)
    {
        obj.GetComponent<WeeklyMissionItem>().BindData(vd);
    }
}
