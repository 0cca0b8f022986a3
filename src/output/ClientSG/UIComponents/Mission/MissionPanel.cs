/*
 * Builds the mission window. It clones a tabbar into this object, binds the tab state and content
 * visibility, and sets from a localized list which function prompts the tabs track. It then binds
 * the four tab pages.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MMission.View;
using UnityEngine;

class MissionPanel : MonoBehaviour
{
    public GameObject tabbar;
    public List<GameObject> tabContent;

    public void BindData(MissionViewData vd)
    {
        var tb = tabbar.Clone().AddTo(gameObject)
            .ToTop().GetComponent<TabbarPanel>().SetClonePos();

        tb.gameObject.name = "MissionTabbarPanel";

        tb.BindData(vd.Tabbar);

        tabContent.BindAllActive(vd.ContentVisible);

        tb.UpdatePromptTypeList(
            "MISSION_VIEW_FUNC_TYPE_LIST".GetLan().ToEnums<FuncPromptType>(','),
            null);

        // tabContent must list the main, daily, weekly and achievement pages in this order; fewer
        // than four entries throws on indexing.
        tabContent[0].GetComponent<MainMissionContainer>().BindData(vd.MainMission);
        tabContent[1].GetComponent<DailyMissionContainer>().BindData(vd.DailyMission);
        tabContent[2].GetComponent<WeeklyMissionContainer>().BindData(vd.WeeklyMission);
        tabContent[3].GetComponent<AchievementMissionContainer>().BindData(vd.AchievementMission);
    }


}
