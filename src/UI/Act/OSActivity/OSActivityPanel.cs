/*
 * Binds the open-server activity main panel: the tab bar and tab contents, the time and reward
 * texts, the progress boxes, the day list, the seventh day item, the progress bar and the first
 * tab's award panel. The tab prompts pair prompt types, parsed from a comma-separated language
 * string, with mHideNumList by position.
 */
using FF;
using System.Collections.Generic;
using Assets.Src.SG.M.MActivity.View.OSActivity;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSActivityPanel : MonoBehaviour
{
    [SerializeField]
    private TabbarPanel tabbar;

    [SerializeField]
    private List<GameObject> tabContent;

	[SerializeField]
    private Text starTimeText;

    [SerializeField]
    private Text rewardEndTimeText;

    [SerializeField]
    private Text rewardText;

	[SerializeField]
    private ListPanel dayList;

    [SerializeField]
    private OSActivityDayItem sevenDay;

    [SerializeField]
    private ProgressBarPanel pBarPanel;
    
    [SerializeField]
    private List<OSActivityBoxItem> boxBtnList;

    public OSActivityPanel() 
    {
        // Holds four flags, one for each tab in order, and only the fourth is true. They pair by
        // index with the prompt types parsed in BindData.
        mHideNumList = new List<bool> { false, false, false, true };
    }
                        
    public void BindData(OSActivityViewData vd)
    {
		tabbar.BindData (vd.Tabbar);
		tabContent.BindAllActive(vd.ContentVisible);
        starTimeText.BindText(vd.StarTimeDesc);
        rewardEndTimeText.BindText(vd.RewardEndTimeDesc);
        rewardText.BindText(vd.RewardDesc);

        // The loop runs over the serialized boxBtnList, so vd.BoxList.DataList must have at least
        // as many entries. For example, 4 boxes with 3 entries throws at i = 3.
        for (int i = 0; i < boxBtnList.Count; i++)
        {
            boxBtnList[i].GetComponent<OSActivityBoxItem>().BindData(vd.BoxList.DataList[i]);
        }

		dayList.BindData<OSActivityDayItemVD> (vd.DayList.DataList, UpdateDay);
        // The seventh day is bound through its own serialized item and not through dayList.
        sevenDay.BindData(vd.SeventhDay);

        // 设置所有tab的提示
        tabbar.UpdatePromptTypeList(CommonExtensions.ToEnums<FuncPromptType>(CommonExtensions.GetLan("OSACTIVITY_VIEW_FUNC_TYPE_LIST"), ','), mHideNumList);

        pBarPanel.BindData(vd.PBarVD);

        // Only the first tab content is bound here. tabContent needs at least one entry, and that
        // entry must carry an OSActivityAwardPanel.
        tabContent[0].GetComponent<OSActivityAwardPanel>().BindData(vd.OSActivityAward);
    }

    private void UpdateDay(GameObject obj, OSActivityDayItemVD vd)
    {
        obj.GetComponent<OSActivityDayItem>().BindData(vd);     
    }

    /// <summary>
    /// Set once in the constructor and passed unchanged to the tab bar on every bind.
    /// </summary>
    private IList<bool> mHideNumList;
}
