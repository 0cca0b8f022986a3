/*
 * Binds the recruitment activity panel to its view data: title, details, three button captions,
 * two cost displays and a list of reward items. A single ShowFreeBtn flag drives both sets of
 * buttons. While it is set, the free button shows, and the one-time button and its cost are
 * hidden. When it is cleared, the reverse holds. Each list entry is bound through a
 * DailyLoginAwardItem component on the spawned object.
 */
using Assets.Src.SG.M.MActivity.View.SoldierDial;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MDailyLogin.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 兵符招募面板
/// </summary>
internal class ActivitySoldierDialPanel : ActivityBasicPanel
{
    [SerializeField] private Text title;
    [SerializeField] private Text detailDesc;

    [SerializeField] private ListPanel listPanel;

    [SerializeField] private Button freeBtn;
    [SerializeField] private Button oneTimeBtn;

    [SerializeField] private Text freeBtnText;
    [SerializeField] private Text multiTimeBtnText;
    [SerializeField] private Text oneTimeBtnText;

    [SerializeField] private IconAndNum multiTimeCost;
    [SerializeField] private IconAndNum oneTimeCost;

    public void BindData(ActivitySoldierDialViewData vd)
    {
        title.BindText(vd.Title);
        detailDesc.BindText(vd.DetailDesc);
        // The same flag drives BindActive here and BindUnActive on the next two lines, so the free
        // option and the paid single option are never shown together.
        freeBtn.BindActive(vd.ShowFreeBtn);
        oneTimeBtn.BindUnActive(vd.ShowFreeBtn);
        oneTimeCost.BindUnActive(vd.ShowFreeBtn);

        freeBtnText.text = "ACTIVITY_SOLDIER_DIAL_FREE_BTN_TEXT".GetLan();
        multiTimeBtnText.text = "ACTIVITY_SOLDIER_DIAL_MULTI_TIME_BTN_TEXT".GetLan();
        oneTimeBtnText.text = "ACTIVITY_SOLDIER_DIAL_ONE_TIME_BTN_TEXT".GetLan();

        multiTimeCost.BindData(vd.MultiTimeCost);
        oneTimeCost.BindData(vd.OneTimeCost);

        // Every prefab in listPanel must carry a DailyLoginAwardItem component.
        listPanel.BindData(vd.TurnItemVDList.DataList, (obj, itemVD) =>
        {
            obj.GetComponent<DailyLoginAwardItem>().BindData(itemVD);
        });
    }
}
